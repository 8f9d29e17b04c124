/*
 * Runs a negotiation over an already open socket connection and then carries the framed packets
 * that both sides exchange. The outgoing side builds a request that lists its compressor,
 * encryptor and sealer IDs, sends it, and then waits for the reply. The incoming side reads that
 * request, works out which IDs it accepts, and sends them back. PerformHandshake drives this loop,
 * using Socket.Select over a control socket and the transport socket. ReceiveData and SendData
 * move bytes between the transporter and the connection entry's streams. The entry is shared
 * state, so every change to it is made under lock(Entry).
 */
using System;
using System.Collections;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.IO;

namespace MsgConnect

{
    /// <summary>
    /// Socket transport job that adds the transformer negotiation step, which PostConnectionStep
    /// runs, to the connection setup it inherits.
    /// </summary>
    class MCSocketTransportJob : MCInetTransportJob
    {
        /// <summary>
        /// Set on the outgoing side once the request has been fully written. While it is set,
        /// PerformHandshake does not build a new request and instead adds the transport socket to
        /// the read set to wait for the reply.
        /// </summary>
        private bool FHandshakeWaitingReply;
        /// <summary>
        /// While true, ReceiveData always buffers incoming packets in memory, even if the owner's
        /// settings would call for a temporary file.
        /// </summary>
        private bool FInHandshake;

        public MCSocketTransportJob()
            : base()
        {
        }

        ~MCSocketTransportJob()
        {
        }

        public bool InHandshake {
            get { return FInHandshake; }
            set { FInHandshake = value; }
        }

        /// <summary>
        /// Does nothing for this transport, so no per-connection context is refreshed here.
        /// </summary>
        protected override void UpdateConnectionContext()
        {
            return;

        }

        /// <summary>
        /// Clears the waiting flag when the base class finishes setting up, so each new connection
        /// starts by sending its request again. When the base fails, the flag is left as it was.
        /// </summary>
        protected internal override bool InitializeConnection()
        {
            if (base.InitializeConnection()) {
                FHandshakeWaitingReply = false;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Reports whether the whole outgoing packet has been written, which is the case when the
        /// stream's position has reached its length. When it has, the method ends the sending state
        /// and drops the stream so the next packet can take its place. Any exception gives false.
        /// </summary>
        protected bool HSPacketSent()
        {
            bool Result = false;
            try {
                lock (Entry)
                {
                    Result = (Entry.FOutgoingStream != null) &&
                        (Entry.FOutgoingStream.Length == Entry.FOutgoingStream.Position);
                    if (Result)
                    {
                        IsSending = false;
                        Entry.FOutgoingStream = null;
                    }
                }

            } catch { }
            return Result;
        }

        /// <summary>
        /// Outgoing side. Returns true once the full reply is buffered, which means the stream
        /// length equals the size announced in the frame header. Success tells whether the reply is
        /// acceptable. On success the IDs the peer agreed to are stored on the entry. A buffered
        /// reply is consumed whether it is accepted or not.
        /// </summary>
        protected bool HSReplyReceived(out bool Success)
        {
            bool Result = false;
            Success = false;
            BinaryReader LocalBinaryReader;
            MCInetHeader DefaultHeader;
            try {
                lock(Entry)
                {
                    Result = ((Entry.FIncomingStream != null) && 
                       (Entry.MsgSize > 0) &&
                       (Entry.FIncomingStream.Length == Entry.MsgSize));

                    if (Result)
                    {
                        Entry.FIncomingStream.Position = 0;
                        DefaultHeader = ReadHeader(Entry.FIncomingStream);
                        LocalBinaryReader = new BinaryReader(Entry.FIncomingStream);
                        // Skips the Int32 length field that follows the header, because a reply
                        // carries no address bytes.
                        LocalBinaryReader.ReadInt32();

                        // A -1 in any ID is how PrepareReplyForHandshake marks a transformer it
                        // refuses, so the whole negotiation fails.
                        Success = ((DefaultHeader.dwEncryptID != -1)
                               && (DefaultHeader.dwCompressID != -1) 
                               && (DefaultHeader.dwSealID != -1));

                        if (Success)
                        {
                            // Precedence is && before || before ?:. When the reply names a nonzero
                            // ID, or fallback is disabled while a local transformer exists, the
                            // local transformer must exist and its ID must match. Otherwise the
                            // reply is accepted. Example: the local encryptor ID is 5 and the
                            // reply gives 0. With NoTransformerFallback false this is accepted and
                            // the link runs unencrypted. With it true it fails, because 0 != 5.
                            Success = (DefaultHeader.dwEncryptID != 0 ||
                                       Owner.NoTransformerFallback &&
                                       Owner.Encryptor != null) ?
                                       Owner.Encryptor != null &&
                                       Owner.Encryptor.GetID() == DefaultHeader.dwEncryptID :
                                       true;
                            Success = Success && ((DefaultHeader.dwCompressID != 0 ||
                                       Owner.NoTransformerFallback &&
                                       Owner.Compressor != null) ?
                                       Owner.Compressor != null &&
                                       Owner.Compressor.GetID() == DefaultHeader.dwCompressID :
                                       true);
                            Success = Success && ((DefaultHeader.dwSealID != 0 ||
                                       Owner.NoTransformerFallback &&
                                       Owner.Sealer != null) ? 
                                       Owner.Sealer != null &&
                                       Owner.Sealer.GetID() == DefaultHeader.dwSealID :
                                       true);

                        }
                        
                        if (Success)
                        {                        
                            Entry.EncryptID = DefaultHeader.dwEncryptID;
                            Entry.CompressID = DefaultHeader.dwCompressID;
                            Entry.SealID = DefaultHeader.dwSealID;
                        }
                        // Resets the receive state so that the next ReceiveData call starts
                        // reading a fresh 8-byte frame prefix.
                        Entry.MsgSize = 0;
                        Entry.FIncomingStream = null;
                        IsReceiving = false;                        
                    }
                }
                
                return Result;
            }
            catch
            {
                return Result;
            }
        }

        /// <summary>
        /// Incoming side. Once a full request is buffered, the method reads the header and an Int32
        /// length. If that length is positive, it reads that many ASCII bytes as the peer's
        /// address. It then clears the receive state and queues the reply. It returns true only
        /// when a complete request was handled.
        /// </summary>
        protected bool HSRequestReceived()
        {
            bool Result = false;
            BinaryReader LocalBinaryReader;
            String HostAddress = "";
            int Size;
            MCInetHeader DefaultHeader;
            try {
                lock(Entry)
                {
                    Result = ((Entry.FIncomingStream != null) && 
                       (Entry.MsgSize > 0) &&
                       (Entry.FIncomingStream.Length == Entry.MsgSize));

                    if (Result)
                    {
                        Entry.FIncomingStream.Position = 0;
                        DefaultHeader = ReadHeader(Entry.FIncomingStream);
                        LocalBinaryReader = new BinaryReader(Entry.FIncomingStream);

                        Size = LocalBinaryReader.ReadInt32();
                        if (Size > 0)
                        {
                            byte[] AddrBuffer = LocalBinaryReader.ReadBytes(Size);
                            HostAddress = Encoding.ASCII.GetString(AddrBuffer, 0, AddrBuffer.Length);
                            Entry.RemoteAddress = HostAddress;
                        }
                        // The receive state is cleared before the reply is built, because
                        // PrepareReplyForHandshake sets IsSending and PerformHandshake then waits
                        // for the transport socket to become writable.
                        IsReceiving = false;                                                
                        Entry.MsgSize = 0;
                        Entry.FIncomingStream = null;

                        PrepareReplyForHandshake(ref DefaultHeader);
                    }
                }
            }
            
            catch (Exception)
            {
                return Result;
            }
            
            return Result;
        }

        /// <summary>
        /// Loops until the handshake ends. Outgoing side: send the request, set
        /// FHandshakeWaitingReply, then wait for a reply that HSReplyReceived judges. Incoming
        /// side: receive the request, queue the reply, and succeed once the reply is fully written.
        /// A Select timeout, a failed receive or send, or a signal on the control socket ends the
        /// loop with false unless success was already set.
        /// </summary>
        protected bool PerformHandshake()
        {
            Thread CurrentThread = Thread.CurrentThread;
            bool Succeeded = false, Continue = false;
            int res;
            ArrayList inList, outList;
            while (true)
            {
                // Only the outgoing side starts the exchange. It builds a request once, while
                // nothing is being sent and no reply is awaited.
                if (!IsSending && Transporter.Direction == MCSocketDir.isdOutgoing && !FHandshakeWaitingReply)
                {
                    if (!PrepareMessageForHandshake())
                        return false;
                    IsSending = true;
                }

                // Data the transporter already holds is handled before waiting, since it may
                // already hold data that Select on the socket would not report.
                if (FTransporter.HasBufferedIncomingData())
                {
                    if (!ReceiveData())
                        break;

                    if (Transporter.Direction == MCSocketDir.isdIncoming)
                    {
                        HSRequestReceived();
                    }
                    else if(Transporter.Direction == MCSocketDir.isdOutgoing)
                    {
                        if (HSReplyReceived(out Succeeded))
                            break;
                    }
                }
                else
                {
                    // Select trims each list down to the sockets that are ready, so fresh lists
                    // are built on every pass. The control socket is always watched for reading so
                    // the wait can be interrupted.
                    inList = new ArrayList();
                    outList = new ArrayList();
                    inList.Add(FSocket.Socket);
                    // The transport socket is watched for reading in three cases: a packet is
                    // partly read, the incoming side is idle and waiting for the request, or the
                    // outgoing side is waiting for the reply.
                    if (IsReceiving || (Transporter.Direction == MCSocketDir.isdIncoming && !IsSending) ||
                        (Transporter.Direction == MCSocketDir.isdOutgoing && FHandshakeWaitingReply))
                        inList.Add(Transporter.Socket);

                    int timeout;
                    // InactivityTime is multiplied by 1000 to form Select's timeout.
                    // Int32.MaxValue is used when no inactivity limit is set.
                    if (Owner.InactivityTime > 0)
                        timeout = (int)Owner.InactivityTime * 1000;
                    else
                        timeout = Int32.MaxValue;

                    if (IsSending)
                    {
                        outList.Add(Transporter.Socket);
                        System.Net.Sockets.Socket.Select(inList, outList, null, timeout);
                        res = inList.Count + outList.Count;
                    }
                    else
                    {
                        System.Net.Sockets.Socket.Select(inList, null, null, timeout);
                        res = inList.Count;
                    }

                    switch (res)
                    {

                        case -1:
                            Continue = true;
                            break;
                        // No socket ready means the timeout passed, so the loop ends with the
                        // current Succeeded value.
                        case 0:
                            Continue = true;
                            break;
                        default:
                            // A readable control socket whose pop fails ends the handshake. When
                            // the pop succeeds, the chain goes on to check the transport socket.
                            if (inList.Contains(FSocket.Socket) && !MCSocket.PopFromCtlSocket(FSocket))
                            {
                                Continue = true;
                            }

                            else if (inList.Contains(FTransporter.Socket) && FTransporter.PreprocessIncomingData())
                            {
                                if (ReceiveData())
                                {
                                    if (FTransporter.Direction == MCSocketDir.isdIncoming)
                                    {
                                        HSRequestReceived();
                                    }
                                    else if (FTransporter.Direction == MCSocketDir.isdOutgoing)
                                    {
                                        if (HSReplyReceived(out Succeeded))
                                            Continue = true;
                                    }
                                }
                                else
                                    Continue = true;
                            }

                            else if (outList.Contains(FTransporter.Socket))
                            {
                                // Writing goes ahead either when the transporter still holds bytes
                                // from an earlier pass or when SendData pushes the next chunk.
                                if (FTransporter.HasBufferedOutgoingData() || (IsSending && SendData()))
                                {
                                    if (FTransporter.PostprocessOutgoingData())
                                    {
                                        if (IsSending)
                                            if (Transporter.Direction == MCSocketDir.isdIncoming)
                                            {
                                                // The incoming side succeeds only when nothing is
                                                // left in the transporter's buffer and the whole
                                                // reply stream has been consumed.
                                                if (!FTransporter.HasBufferedOutgoingData() && HSPacketSent())
                                                {
                                                    if (!FTransporter.HasBufferedOutgoingData())
                                                    {
                                                        Succeeded = true;
                                                        Continue = true;
                                                    }
                                                    
                                                }
                                            }

                                            else 
                                            {
                                                // After the request has been fully written, the
                                                // outgoing side begins waiting for the reply. The
                                                // continue starts the next pass at once, bypassing
                                                // the Continue check.
                                                if (Transporter.Direction == MCSocketDir.isdOutgoing && HSPacketSent())
                                                {
                                                    FHandshakeWaitingReply = true;
                                                    continue;
                                                }
                                            }

                                        
                                    }
                                }
                                else if (IsSending)
                                {
                                    // A send that fails while a packet is pending ends the
                                    // handshake with failure.
                                    Succeeded = false;
                                    Continue = true;
                                }
                            }
                            break;

                    }

                    if (Continue)
                        break;
                }
            }

            return Succeeded;
        }

        /// <summary>
        /// Builds the request packet. Its header carries the IDs of the owner's compressor,
        /// encryptor and sealer, each 0 when absent. It is followed by an Int32 length. The packet
        /// is set as the entry's outgoing stream, rewound and marked as sending, ready for
        /// SendData. Returns false if any step throws.
        /// </summary>
        protected bool PrepareMessageForHandshake()
        {
            int Size;
            MemoryStream LocalMemoryStream;

            bool Result = false;
            
            try
            {
                MCInetHeader DefaultHeader;
                // The owner is locked while the three transformer IDs are read, so they are read
                // together.
                lock (Owner)
                {
                    if (Owner.Compressor != null)
                        DefaultHeader.dwCompressID = Owner.Compressor.GetID();
                    else DefaultHeader.dwCompressID = 0;
                    if (Owner.Encryptor != null)
                        DefaultHeader.dwEncryptID = Owner.Encryptor.GetID();
                    else DefaultHeader.dwEncryptID = 0;
                    if (Owner.Sealer != null)
                        DefaultHeader.dwSealID = Owner.Sealer.GetID();
                    else DefaultHeader.dwSealID = 0;
                }

                LocalMemoryStream = new TDirectMemoryStream();

                lock (Entry)
                {
                    String MyAddress = FTransporter.LocalAddress + ":" + Owner.MessengerPort.ToString();
                    // The length field written is zero here, so the request carries no address
                    // bytes, and HSRequestReceived's Size > 0 branch is not taken for it.
                    Size = 0;

                    // ReceiveData rejects any frame whose first four bytes do not hold this
                    // signature value.
                    DefaultHeader.dwSignature = 1346652485;
                    // ReceiveData treats this size as the full packet length, header included. It
                    // finishes once the incoming stream reaches it, so 24 must equal what
                    // WriteHeader plus the Int32 length emit.
                    DefaultHeader.dwDataSize = 24 + Size;
                    Entry.FOutgoingStream = LocalMemoryStream;
                    BinaryWriter LocalBinaryWriter = new BinaryWriter(Entry.FOutgoingStream, Encoding.Default);
                    WriteHeader(DefaultHeader, Entry.FOutgoingStream);
                    LocalBinaryWriter.Write(Size);
                    if (Size > 0)
                        LocalBinaryWriter.Write(ASCIIEncoding.ASCII.GetBytes(MyAddress));

                    // The stream is rewound because SendData reads from the current position.
                    Entry.FOutgoingStream.Position = 0;
                    IsSending = true;
                }
                Result = true;
            }

            catch
            {
            }

            return Result;
        }

        /// <summary>
        /// Builds the reply to a received request. For each transformer: if the local one exists
        /// and its ID equals the requested ID, that ID is echoed. If fallback is disabled, the
        /// local one exists and the IDs differ, -1 is sent as a refusal. Otherwise 0 is sent,
        /// meaning none. Example: the request asks for 7. A local ID of 7 gives 7. A local ID of 3
        /// with NoTransformerFallback gives -1. No local transformer gives 0.
        /// </summary>
        protected bool PrepareReplyForHandshake(ref MCInetHeader RqHeader)
        {
            int Size;
            TDirectMemoryStream LocalMemoryStream;
            MCInetHeader ReplyHeader = new MCInetHeader();

            bool Result = false;

            try
            {
                lock (Owner.FLinkCriticalSection)
                {
                    if (Owner.Compressor != null && Owner.Compressor.GetID() == RqHeader.dwCompressID)
                        ReplyHeader.dwCompressID = RqHeader.dwCompressID;
                    else if(Owner.NoTransformerFallback &&
                            Owner.Compressor != null &&
                            RqHeader.dwCompressID != Owner.Compressor.GetID())
                            ReplyHeader.dwCompressID = -1;
                    else ReplyHeader.dwCompressID = 0;   

                    if (Owner.Encryptor != null && Owner.Encryptor.GetID() == RqHeader.dwEncryptID)
                        ReplyHeader.dwEncryptID = RqHeader.dwEncryptID;
                    else if (Owner.NoTransformerFallback &&
                            Owner.Encryptor != null &&
                               RqHeader.dwEncryptID != Owner.Encryptor.GetID())
                        ReplyHeader.dwEncryptID = -1;
                    else ReplyHeader.dwEncryptID = 0;

                    if (Owner.Sealer != null && Owner.Sealer.GetID() == RqHeader.dwSealID)
                        ReplyHeader.dwSealID = RqHeader.dwSealID;
                    else if (Owner.NoTransformerFallback &&
                            Owner.Sealer != null &&
                               RqHeader.dwSealID != Owner.Sealer.GetID())
                        ReplyHeader.dwSealID = -1;
                    else ReplyHeader.dwSealID = 0;
                }

                LocalMemoryStream = new TDirectMemoryStream();

                lock (Entry)
                {
                    // The entry adopts the same IDs the reply announces, so both sides apply the
                    // same transformers from this point on.
                    Entry.CompressID = ReplyHeader.dwCompressID;
                    Entry.EncryptID = ReplyHeader.dwEncryptID;
                    Entry.SealID = ReplyHeader.dwSealID;

                    ReplyHeader.dwSignature = 1346652485;
                    ReplyHeader.dwDataSize = 24;
                    Entry.FOutgoingStream = LocalMemoryStream;
                    BinaryWriter LocalBinaryWriter = new BinaryWriter(Entry.FOutgoingStream, Encoding.Default);

                    WriteHeader(ReplyHeader, Entry.FOutgoingStream);
                     
                    Size = 0;
                    LocalBinaryWriter.Write(Size);

                    Entry.FOutgoingStream.Position = 0;
                    IsSending = true; 
                }

                Result = true;
            }

            catch
            {
            }

            return Result;
        }

        /// <summary>
        /// Two-phase frame reader. While not receiving, it collects the 8-byte prefix: a
        /// little-endian signature in bytes 0–3 and a little-endian total size in bytes 4–7. Once
        /// the prefix is complete it allocates the incoming stream and sets IsReceiving. After
        /// that, each call appends up to FblToRecv bytes until the stream length reaches
        /// Entry.MsgSize. It returns false on a bad frame or a failed receive.
        /// </summary>
        protected override bool ReceiveData()
        {
            int Size, MsgSize, FullMSgSize;
            int res;
            bool Result = false;
            try
            {
                lock(Entry)
                {
                    if (!IsReceiving)
                    {
                        // A negative MsgSize holds the number of prefix bytes already received, so
                        // the next bytes are placed after them.
                        if (Entry.MsgSize < 0)
                            res = Transporter.Receive(FIncomingBuffer, -Entry.MsgSize, 8, out Size);
                        else
                            res = Transporter.Receive(FIncomingBuffer, 0, 8, out Size);

                        if ((res == 0) && (Size > 0))
                        {
                            FblInSessionTransferred += Size;
                            FblInMsgTransferred += Size;
                            FblInSecTransferred += Size;

                            // The prefix is still short. The count is kept as a negative number
                            // and the method waits for more. Example: 3 bytes arrive, so MsgSize
                            // becomes -3, and the next receive writes at offset 3.
                            if (Size + (-Entry.MsgSize) < 8)
                            {
                                Entry.MsgSize = (Entry.MsgSize - Size);
                                return true;

                            }
                            FullMSgSize = FIncomingBuffer[3];
                            FullMSgSize = FullMSgSize << 8 | FIncomingBuffer[2];
                            FullMSgSize = FullMSgSize << 8 | FIncomingBuffer[1];
                            FullMSgSize = FullMSgSize << 8 | FIncomingBuffer[0];

                            if (((Size + (-Entry.MsgSize)) >= 4) && (FullMSgSize != 1346652485))
                            {
                                Entry.MsgSize = 0;
                                return false;
                            }

                            // Size now counts every prefix byte in the buffer. All of them are
                            // written to the stream, so the stream length is measured against the
                            // total including the header.
                            Size = Size + (-Entry.MsgSize);
                            MsgSize = FIncomingBuffer[7];
                            MsgSize = MsgSize << 8 | FIncomingBuffer[6];
                            MsgSize = MsgSize << 8 | FIncomingBuffer[5];
                            MsgSize = MsgSize << 8 | FIncomingBuffer[4];

                            // An announced size smaller than the bytes already held cannot be
                            // valid, so the frame is rejected.
                            if (MsgSize < Size)
                            {
                                Entry.MsgSize = 0;
                                return false;
                            }

                            Entry.MsgSize = MsgSize;

                            // Entry is released before Owner is taken and then entered again, so
                            // Owner is not acquired while Entry is held. The lock(Entry) block
                            // still exits Entry once at the end.
                            Monitor.Exit(Entry);
                            lock (Owner)
                            {
                                Monitor.Enter(Entry);
                                // A nonzero MaxMsgSize sets an upper limit on incoming packets.
                                // Larger ones are rejected before any stream is allocated.
                                if ((Owner.MaxMsgSize != 0) && (Entry.MsgSize > Owner.MaxMsgSize))
                                {
                                    Entry.MsgSize = 0;
                                    return false;
                                }

                                if (!FInHandshake && Owner.UseTempFilesForIncoming &&
                                    (MsgSize > Owner.IncomingMemoryThreshold))
                                {
                                    Entry.FIncomingStream = new TTempFileStream(Owner.TempFilesFolder);
                                }
                                else
                                    Entry.FIncomingStream = new TDirectMemoryStream();
                            }
                                                     
                            Entry.FIncomingStream.Write(FIncomingBuffer, 0, Size);
                            IsReceiving = true;
                            
                            Result = true;
                        }
                    }

                    else
                    {
                        // Requests only the bytes still missing from the announced size, capped at
                        // FblToRecv. When Size is 0, a zero-byte receive still counts as success.
                        Size = Entry.MsgSize - (int)Entry.FIncomingStream.Length;
                        if (Size > FblToRecv)
                            Size = FblToRecv;
                        if (Transporter.Receive(FIncomingBuffer, 0, Size, out MsgSize) == 0 && (MsgSize > 0 || Size == 0))
                        {
                            FblInSessionTransferred += MsgSize;
                            FblInMsgTransferred += MsgSize;
                            Entry.FIncomingStream.Write(FIncomingBuffer, 0, MsgSize);
                            Result = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            
            return Result;
        }

        /// <summary>
        /// Sends the next chunk of the outgoing stream, at most FblToSend bytes. The stream's
        /// position is then moved back by the unsent part, so a partial send is resumed next time.
        /// Example: position 0, length 24, Sent 10 gives a new position of 24 - 24 + 10 = 10.
        /// </summary>
        protected override bool SendData()
        {
            int Size, Sent;
            bool Result = false;
            try
            {

                if (IsSending)
                    lock (Entry)
                    {
                        if (Entry.FOutgoingStream.Length - Entry.FOutgoingStream.Position < FblToSend)
                            Size = (int)(Entry.FOutgoingStream.Length - Entry.FOutgoingStream.Position);
                        else
                            Size = FblToSend;

                        Entry.FOutgoingStream.Read(FOutgoingBuffer, 0, Size);
                        if (Transporter.Send(FOutgoingBuffer, 0, Size, out Sent) == 0)
                        {
                            FblOutSessionTransferred += Sent;
                            FblOutMsgTransferred += Sent;
                            FblOutSecTransferred += Sent;
                            Entry.FOutgoingStream.Position = Entry.FOutgoingStream.Position - Size + Sent;

                            Result = true;
                        }
                    }
            }

            catch { }
            return Result;
        }

        /// <summary>
        /// Of the fields parsed from the entry's remote address, only the host name and port are
        /// passed to the socket.
        /// </summary>
        protected override void SetTransporterAddress(ref MCInetConnectionEntry Ent, ref MCSocket Transp)
        {
            uint Addr = 0;
            uint NetId = 0;
            int Port = 0;
            string HostName = null;

            ParseRemoteAddr(Ent.RemoteAddress, out NetId, out Addr, out HostName, out Port);
            Transp.RemoteAddress = HostName;
            Transp.RemotePort = Port;
        }

        /// <summary>
        /// Runs the handshake as the step after connecting. Its result is what this override
        /// returns.
        /// </summary>
        protected override bool PostConnectionStep()
        {
            bool Result;

            Result = PerformHandshake();
            
            return Result; 
            
        }
    }

}

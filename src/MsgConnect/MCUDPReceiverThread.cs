/*
 * Receives UDP datagrams for a transport and turns each one into a delivered message, a forwarded
 * routed message or a reply to a message that was sent earlier. Initialize binds the receive
 * socket to the messenger's address and port and joins the configured multicast groups. Execute
 * runs the thread's loop: it waits on the receive socket and a control socket together and stops
 * on a zero control byte, a failed receive or any exception. ReceiveMessage parses one datagram
 * into the header, an address block and the payload. Access to the owner's transformers and
 * OutgoingQueue is done while holding the owner's lock.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace MsgConnect
{
    /// <summary>
    /// Thread that owns the transport's receiving datagram socket and a receive buffer sized from
    /// the owner's MaxMsgSize.
    /// </summary>
    public class MCUDPReceiverThread : MCUDPThread
    {
        internal MCSocket FRecvSocket;
        protected byte[] FRecvBuffer;
        protected int FRecvBufSize;

        public MCUDPReceiverThread(bool suspended)
            : base(suspended)
        {
        }

        ~MCUDPReceiverThread()
        {
            if (FRecvSocket != null)
                FRecvSocket.Close(false);

            FRecvSocket = null;
            FRecvBuffer = null;
        }

        /// <summary>
        /// Order matters here: the base setup supplies Owner, the endpoint setters must run before
        /// Bind, and ReusePort is applied before Bind so that the option affects the bind.
        /// </summary>
        public override void Initialize(MCUDPTransport AOwner)
        {
            base.Initialize(AOwner);
            this.FRecvSocket = new MCStdSocket();
            this.FRecvSocket.LocalAddress = this.Owner.MessengerAddress;
            this.FRecvSocket.LocalPort = this.Owner.MessengerPort;
            MCSockConst.WinsockErrorCheck(this.FRecvSocket.Init(MCSocketType.istDatagram));
            if (this.Owner.ReuseServerPort)
                MCSockConst.WinsockErrorCheck(this.FRecvSocket.ReusePort());

            MCSockConst.WinsockErrorCheck(this.FRecvSocket.Bind());
            // One buffer holds a whole datagram: with MaxMsgSize 100000 it is 65536 bytes, and
            // with 4096 it is 4096.
            int bufSize = Math.Min(this.Owner.MaxMsgSize, 65536);
            this.FRecvBufSize = bufSize;
            this.FRecvBuffer = new byte[bufSize];
            int index = 0;

            while (index < AOwner.FMulticastList.Count)
            {
                string entry = AOwner.FMulticastList[index];
                int startIndex = 0;
                int separator = entry.IndexOf("|", startIndex);
                string AGroupAddr = entry.Substring(startIndex, separator - startIndex);
                startIndex = separator + 1;
                separator = entry.IndexOf("|", startIndex);
                string ABindAddr = entry.Substring(startIndex, separator - startIndex);
                MCSockConst.WinsockErrorCheck(this.FRecvSocket.AddToMulticastSrv(AGroupAddr, ABindAddr));
                ++index;
            }
        }

        /// <summary>
        /// Checks each nonzero transform ID in the header against the owner's compressor, encryptor
        /// and sealer. Any ID that has no matching transformer is reset to 0 in the caller's
        /// header, and the result is false. Example: dwCompressID 3 while Compressor is null gives
        /// dwCompressID 0 and false.
        /// </summary>
        public bool IsTransformerOK(ref MCInetHeader Header)
        {
            bool transformerOK = true;
            Monitor.Enter(Owner);

            try
            {
                if (Header.dwCompressID != 0 && ((this.Owner.Compressor == null) || (this.Owner.Compressor.GetID() != Header.dwCompressID)))
                {
                    Header.dwCompressID = 0;
                    transformerOK = false;
                }

                if (Header.dwEncryptID != 0 && ((this.Owner.Encryptor == null) || (this.Owner.Encryptor.GetID() != Header.dwEncryptID)))
                {
                    Header.dwEncryptID = 0;
                    transformerOK = false;
                }

                if (Header.dwSealID != 0 && ((this.Owner.Sealer == null) || (this.Owner.Sealer.GetID() != Header.dwSealID)))
                {
                    Header.dwSealID = 0;
                    transformerOK = false;
                }
            }
            finally
            {
                Monitor.Exit(Owner);
            }

            return transformerOK;
        }

        /// <summary>
        /// Runs until a stop condition or termination. Each pass waits on the control socket and
        /// the receive socket together, so a byte sent to the control socket can wake the thread
        /// while no data is arriving.
        /// </summary>
        public override void Execute()
        {
            ArrayList list = new ArrayList(4);
            bool stop = false;

            while (!stop && !Terminated)
            {
                try
                {
                    try
                    {
                        list.Clear();
                        // Socket.Select removes the sockets that are not readable, so the list is
                        // rebuilt before every wait.
                        list.Add(FSocket.Socket);
                        list.Add(FRecvSocket.Socket);
                        int readyCount = 0;
                        Monitor.Enter(this);

                        try
                        {
                            // Socket.Select measures its timeout in microseconds, so int.MaxValue
                            // is a wait of about 36 minutes. When it expires the list comes back
                            // empty and the loop simply waits again.
                            Socket.Select(list, null, null, int.MaxValue);
                            readyCount = list.Count;
                        }
                        finally
                        {
                            Monitor.Exit(this);
                        }

                        if (readyCount == 0)
                            continue;
                        // The control socket is checked first: a zero byte stops the loop. When
                        // Terminated is already set the byte is not read and the loop condition
                        // ends the thread. Otherwise, a false result from ReceiveMessage also
                        // stops the loop.
                        if (list.Contains(this.FSocket.Socket) && (!this.Terminated && !MCSocket.PopFromCtlSocket(this.FSocket)))
                            stop = true;
                        else if (list.Contains(this.FRecvSocket.Socket) && !this.ReceiveMessage())
                            stop = true;
                    }
                    finally
                    {
                        // The receive socket is closed only on the pass that ends the loop.
                        if (stop || this.Terminated)
                            this.FRecvSocket.Close(false);
                    }
                }
                catch
                {
                    // Any exception, including a failed Select on a closed socket, ends the loop
                    // without rethrowing.
                    stop = true;
                }
            }
        }

        /// <summary>
        /// Reads the fixed header as five little-endian Int32 values, 20 bytes in all; the second
        /// value is the total datagram size.
        /// </summary>
        protected MCInetHeader ReadHeader(Stream s)
        {
            MCInetHeader mcInetHeader = new MCInetHeader();
            var reader = new BinaryReader(s);
            mcInetHeader.dwSignature = reader.ReadInt32();
            mcInetHeader.dwDataSize = reader.ReadInt32();
            mcInetHeader.dwCompressID = reader.ReadInt32();
            mcInetHeader.dwEncryptID = reader.ReadInt32();
            mcInetHeader.dwSealID = reader.ReadInt32();
            reader = null;
            return mcInetHeader;
        }

        /// <summary>
        /// Reads an Int32 length followed by that many ASCII bytes. It returns false and leaves
        /// value empty when fewer than 4 bytes remain, or when the length is negative or larger
        /// than what is left. Example: a length of 10 with 6 bytes left gives false.
        /// </summary>
        private static bool ReadCountedString(BinaryReader reader, out string value)
        {
            value = "";
            Stream s = reader.BaseStream;
            if (s.Length - s.Position < 4)
                return false;
            int count = reader.ReadInt32();
            if (count < 0 || count > s.Length - s.Position)
                return false;
            value = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(count), 0, count);
            return true;
        }

        /// <summary>
        /// Handles one datagram. It returns true when the datagram was processed, dropped as
        /// malformed, or ignored. It returns false when the transform check fails, when routing is
        /// needed but not allowed, or when a dispatched message is shorter than its DataSize;
        /// Execute then stops and closes the receive socket.
        /// </summary>
        public bool ReceiveMessage()
        {
            MCInetHeader Header;
            int remainS;
            string remoteAddr;
            byte[] CPTBlock;
            int len;
            TDirectMemoryStream Stream;
            TDirectMemoryStream DirectMemoryStream;
            MCMessage amsg = new MCMessage();
            MCMessageInfo msgInfo;
            MCMessageInfo origInfo;
            int Received;
            int packetSize;
            string AFromAddress;
            int AFromPort;
            string destMessenger;
            string srcMessenger;
            string BAddress = "";
            string ARecvPath = "";
            byte TransactCmd = 0;
            string DQueue = "";
            int recvResult = this.FRecvSocket.ReceiveFrom(this.FRecvBuffer, this.FRecvBufSize, out Received, out AFromAddress, out AFromPort);
            bool flag = false;
            // At least 8 bytes are needed to read the size field at bytes 4 to 7; shorter
            // datagrams and receive errors are ignored.
            if (recvResult == 0 && Received > 7)
            {
                // Assembles the header's size field from bytes 4 to 7 in little-endian order; for
                // example, bytes 0x2C,0x01,0,0 give 300.
                packetSize = (this.FRecvBuffer[4] + (this.FRecvBuffer[5] << 8) + (this.FRecvBuffer[6] << 16) + (this.FRecvBuffer[7] << 24));
                // The datagram is accepted only if its declared size matches the bytes received
                // and is below MaxMsgSize, which rejects truncated or padded packets.
                if (packetSize == Received && Received < this.Owner.MaxMsgSize)
                {
                    DirectMemoryStream = new TDirectMemoryStream();
                    var writer = new BinaryWriter(DirectMemoryStream);
                    writer.Write(this.FRecvBuffer, 0, Received);
                    DirectMemoryStream.Position = 0L;
                    var reader =
                        new BinaryReader(DirectMemoryStream, System.Text.Encoding.Default);
                    CPTBlock = null;
                    Header = this.ReadHeader(DirectMemoryStream);
                    // After the 20-byte header comes the Int32 length of the address block; a
                    // negative length, or one longer than the remaining data, drops the datagram.
                    remainS = reader.ReadInt32();
                    if (remainS < 0 || remainS > DirectMemoryStream.Length - DirectMemoryStream.Position)
                        return true;
                    if (remainS > 0)
                    {
                        CPTBlock = new byte[remainS];
                        CPTBlock = reader.ReadBytes(remainS);
                        for (int i = 0; i < remainS; i++)
                        {
                            // The address block is ASCII text, optionally followed by a zero byte
                            // and then a transaction command byte and three counted strings: the
                            // receive path, the route-to address and the destination queue.
                            // remainS is cut back to the text length.
                            if (CPTBlock[i] == 0)
                            {
                                remainS = i;
                                // This stream covers only the bytes after the zero byte, so a zero
                                // byte at the end of the block leaves it empty and the datagram is
                                // dropped.
                                var CPTreader = new BinaryReader(new MemoryStream(CPTBlock, i + 1, CPTBlock.Length - i - 1));
                                if (CPTreader.BaseStream.Length < 1)
                                    return true;
                                TransactCmd = CPTreader.ReadByte();
                                if (!ReadCountedString(CPTreader, out ARecvPath) ||
                                    !ReadCountedString(CPTreader, out BAddress) ||
                                    !ReadCountedString(CPTreader, out DQueue))
                                    return true;
                                break;
                            }
                        }

                        // Only the text before the zero byte, or the whole block if there is no
                        // zero byte, becomes the remote address.
                        remoteAddr = System.Text.Encoding.ASCII.GetString(CPTBlock, 0, remainS);
                    }
                    else
                    {
                        remoteAddr = "";
                    }

                    int Port = 0;
                    string Address = "";

                    if (MCUDPThread.ParseRemoteAddr(remoteAddr, out Address, out Port))
                    {
                        if (Address.CompareTo("0.0.0.0") != 0)
                            destMessenger = Address + ":" + Port.ToString();
                        else
                            destMessenger = AFromAddress + ":" + Port.ToString();
                    }
                    else
                    {
                        destMessenger = remoteAddr;
                    }

                    // The source and destination messenger both start as the same address string.
                    srcMessenger = (string)destMessenger.Clone();
                    // For a routed message, this transport's name and the sender's address are
                    // added at the front of the receive path, separated by '|' from any existing
                    // path.
                    if (BAddress.Length > 0)
                    {
                        if (ARecvPath.Length > 0)
                            ARecvPath = this.Owner.RealTransportName() + ":" + remoteAddr + "|" +ARecvPath;
                        else
                            ARecvPath = this.Owner.RealTransportName() + ":" + remoteAddr;
                    }
                    remoteAddr = "";

                    if (BAddress == null && !this.IsTransformerOK(ref Header))
                        return flag;
                    // A non-empty route-to address marks a message for another node; if the owner
                    // does not allow routing, the message is rejected with false.
                    if (BAddress.Length > 0 && !this.Owner.RoutingAllowed)
                        return flag;
                    // Everything after the address block is the encoded payload; a datagram with
                    // no payload does nothing more and returns true.
                    if (DirectMemoryStream.Position < DirectMemoryStream.Length)
                    {
                        len = (int)DirectMemoryStream.Length - (int)DirectMemoryStream.Position;
                        CPTBlock = new byte[len];

                        try
                        {
                            CPTBlock = reader.ReadBytes(len);
                            if (BAddress.Length > 0)
                            {
                                // Routed messages are forwarded still encoded, along with the
                                // header's transform IDs, a fresh message ID, the owner's timeout
                                // and the current tick count, so this node does not decode them.
                                msgInfo = new MCMessageInfo(ref amsg)
                                {
                                    SMessenger = srcMessenger,
                                    DMessenger = destMessenger,
                                    RouteTo = BAddress,
                                    Intermed = true,
                                    RecvPath = ARecvPath,
                                    EncodedMsg = CPTBlock,
                                    EncodedLen = len,
                                    SealID = Header.dwSealID,
                                    EncryptID = Header.dwEncryptID,
                                    CompressID = Header.dwCompressID,
                                    Timeout = (uint)this.Owner.MsgTimeout,
                                    DQueue = DQueue
                                };

                                msgInfo.Message.MsgID = MCMessenger.GetMsgID();
                                msgInfo.StartTime = (uint)System.Environment.TickCount;
                                CPTBlock = null;
                                this.Owner.RouteMessage(msgInfo);
                            }
                            else if (this.Owner.UnprepareDataBlock(destMessenger, CPTBlock, len, ref CPTBlock, ref len, Header.dwEncryptID, Header.dwCompressID, Header.dwSealID))
                            {
                                Stream = new TDirectMemoryStream();
                                try
                                {
                                    // The stream reads over the decoded block, which begins with
                                    // the message info and is followed by the message data.
                                    Stream.SetPointer(CPTBlock, len);
                                    amsg.DataSize = 0;
                                    msgInfo = new MCMessageInfo(ref amsg);
                                    msgInfo.ReadFromStream(Stream);
                                    msgInfo.SMessenger = srcMessenger;
                                    msgInfo.DMessenger = destMessenger;
                                    msgInfo.Timeout = (uint)this.Owner.MsgTimeout;
                                    msgInfo.TransactCmd = (MCTransactCmd)TransactCmd;
                                    msgInfo.RecvPath = ARecvPath;
                                    origInfo = null;

                                    // A message in the dispatching state is a new incoming
                                    // message. Any other state is treated as a reply and matched
                                    // to a queued outgoing message by OrigID.
                                    if (msgInfo.State == MCMessageState.imsDispatching)
                                    {
                                        msgInfo.Message.MsgID = MCMessenger.GetMsgID();
                                        // If fewer bytes remain than the declared DataSize, a
                                        // sender that is waiting gets the message back marked
                                        // failed with error 8 through the outgoing queue, and the
                                        // method returns false.
                                        if (Stream.Length - Stream.Position < msgInfo.Message.DataSize)
                                        {
                                            if (msgInfo.IsSendMsg && !this.Terminated)
                                            {
                                                msgInfo.MCError = 8;
                                                msgInfo.State = MCMessageState.imsFailed;

                                                Monitor.Enter(this.Owner);
                                                try
                                                {
                                                    this.Owner.OutgoingQueue.Add(msgInfo);
                                                }
                                                finally
                                                {
                                                    Monitor.Exit(this.Owner);
                                                }
                                            }

                                            msgInfo = null;
                                            return false;
                                        }

                                        // The data is copied into its own buffer, so the message
                                        // stays valid after the stream and the decoded block are
                                        // freed.
                                        if (msgInfo.Message.DataSize > 0)
                                        {
                                            msgInfo.Message.Data = MCBaseConst.MCMemAlloc(msgInfo.Message.DataSize);
                                            Stream.Read(msgInfo.Message.Data, 0, msgInfo.Message.DataSize);
                                        }
                                        else
                                        {
                                            msgInfo.Message.Data = null;
                                        }

                                        this.Owner.MessageReceived(msgInfo);
                                    }
                                    else
                                    {
                                        // The first queued message with the same OrigID takes the
                                        // reply's NotifyProc and is removed from the queue; a
                                        // reply that matches nothing is dropped.
                                        Monitor.Enter(this.Owner);

                                        try
                                        {
                                            int queueIndex = 0;
                                            while (queueIndex < this.Owner.OutgoingQueue.Count)
                                            {
                                                if (((MCMessageInfo)this.Owner.OutgoingQueue[queueIndex]).OrigID == msgInfo.OrigID)
                                                {
                                                    origInfo = (MCMessageInfo)this.Owner.OutgoingQueue[queueIndex];
                                                    msgInfo.NotifyProc = origInfo.NotifyProc;
                                                    this.Owner.OutgoingQueue.RemoveAt(queueIndex);
                                                    break;
                                                }
                                                ++queueIndex;
                                            }
                                        }
                                        finally
                                        {
                                            Monitor.Exit(this.Owner);
                                        }
                                    }

                                    if (origInfo == null)
                                    {
                                        msgInfo = null;
                                    }
                                    else
                                    {

                                        // should the reply contain data
                                        if (origInfo.Message.DataType != 0)
                                        {
                                            // Data already held by the original message is dropped
                                            // and replaced with the reply's data.
                                            if (origInfo.Message.Data != null)
                                            {
                                                origInfo.Message.DataSize = 0;
                                                origInfo.Message.Data = null;
                                            }
                                            origInfo.Message.DataSize = msgInfo.Message.DataSize;
                                            if (origInfo.Message.DataSize > 0)
                                            {
                                                origInfo.Message.Data = MCBaseConst.MCMemAlloc(origInfo.Message.DataSize);
                                                Stream.Read(origInfo.Message.Data, 0, msgInfo.Message.DataSize);
                                            }
                                            else
                                            {
                                                origInfo.Message.Data = null;
                                            }
                                            msgInfo.Message.Data = null;
                                            msgInfo.Message.DataSize = 0;
                                        }
                                        // The result, error and state are copied back to the
                                        // original message whether or not data was copied, and
                                        // ReplyReceived is called with the original message.
                                        origInfo.Message.Result = msgInfo.Message.Result;
                                        origInfo.MCError = msgInfo.MCError;
                                        origInfo.State = msgInfo.State;
                                        msgInfo = null;
                                        this.Owner.ReplyReceived(origInfo);
                                    }
                                }
                                finally
                                {
                                    Stream.Close();
                                    Stream = null;
                                }
                            }
                        }
                        finally
                        {
                            // Frees the payload buffer on every exit path from the payload block,
                            // including the early return false and exceptions.
                            MCBaseConst.MCMemFree(ref CPTBlock);
                        }
                    }
                }
            }

            return true;
        }
    }
}

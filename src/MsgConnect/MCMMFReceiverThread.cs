/*
 * Receives messages from other processes through a named shared-memory frame and named kernel
 * events. Initialize creates the mapping, the free mutex and the request, receipt and reply
 * events, all prefixed with the owner's MessengerName. Execute sleeps until a sender signals a
 * request, then ReceiveMessage copies block after block into a stream in lock-step with the
 * sender. When the stream is complete it is decoded into an MCMessageInfo. New messages go to
 * Owner.MessageReceived. Replies are matched by OrigID against Owner.OutgoingQueue and passed to
 * Owner.ReplyReceived.
 */
using System;
using System.Threading;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
namespace MsgConnect
{
    public class MCMMFReceiverThread
    {
        /// <summary>
        /// Set together with FStopEvent by the transport to end the Execute loop.
        /// </summary>
        protected internal bool Terminated;
        private IntPtr FMapping;
        private SysMutex FMMFFreeMutex;
        private SysEvent FReceiptEvent;
        private SysEvent FReplyEvent;
        private SysEvent FRequestEvent;
        protected internal ManualResetEvent FStopEvent;
        protected internal Thread ThreadObj;
        private MCMMFTransport Owner;

        /// <summary>
        /// The transport passes true so that Initialize can create the shared objects before the
        /// thread body runs.
        /// </summary>
        public MCMMFReceiverThread(bool suspended)
        {
            System.Threading.ThreadStart MyThrStart =
                new System.Threading.ThreadStart(this.Execute);
            ThreadObj = new System.Threading.Thread(MyThrStart);
            Terminated = false;
            if (!suspended) ThreadObj.Start();
        }

        /// <summary>
        /// Must run before the thread starts, because Execute and ReceiveMessage use the handles
        /// created here.
        /// </summary>
        public void Initialize(MCMMFTransport Owner)
        {
            SecurityAttributes SecurityAttr;
            IntPtr pSecD = Marshal.AllocHGlobal(Marshal.SizeOf(typeof
                    (SECURITY_DESCRIPTOR)));
            this.Owner = Owner;
            // On NT-based systems a descriptor with a present but null DACL is attached, so that
            // other processes can open the named objects.
            if (OSRunning.IsWinNTUp)
            {
                if (!SysUtils.InitializeSecurityDescriptor(pSecD, 1))
                    throw new MCError(MCError.SecurityInitFailed);
                if (!SysUtils.IsValidSecurityDescriptor(pSecD))
                    throw new MCError(MCError.SecurityInitFailed);
                if (SysUtils.SetSecurityDescriptorDacl(pSecD, 1, IntPtr.Zero, 1) == 0)
                    throw new MCError(MCError.SecurityInitFailed);
                SecurityAttr = new SecurityAttributes();
                SecurityAttr.SecurityDescriptor = pSecD;
                SecurityAttr.InheritHandles = false;
            }
            else
            {
                SecurityAttr = new SecurityAttributes();
                SecurityAttr.SecurityDescriptor = IntPtr.Zero;
                SecurityAttr.InheritHandles = false;
            }
            FStopEvent = new ManualResetEvent(false);
            bool Created;
            // The mutex is created already owned, so no sender can take the frame until it has
            // been initialised below. A name that already exists makes Created false and aborts
            // activation.
            FMMFFreeMutex = new SysMutex(SecurityAttr, true,
                Owner.MessengerName + "_MMFFreeMutex", out Created);
            if (!Created)
                throw new MCError(MCError.MutexCreationFailed);
            FReceiptEvent = new SysEvent(SecurityAttr, false, false,
                Owner.MessengerName + "_ReceiptEvent");
            FRequestEvent = new SysEvent(SecurityAttr, false, false,
                Owner.MessengerName + "_RequestEvent");
            FReplyEvent = new SysEvent(SecurityAttr, false, false,
                Owner.MessengerName + "_ReplyEvent");
            IntPtr pMsg;

            IntPtr ToUse = new IntPtr(-1);
            FMapping = MapFileWrapper.CreateFileMapping(ToUse, SecurityAttr,
                0x00000004, 0, MCMMFConst.MMF_FRAME_SIZE,
                Owner.MessengerName + "_Mapping");
            uint ErrCode = SysUtils.GetLastError();
            // A non-null handle with error 183, or a null handle with any error, is treated as
            // failure.
            if (((FMapping.ToInt32() != 0) && (ErrCode == 183))
                || ((FMapping.ToInt32() == 0) && (ErrCode != 0)))
                throw new MCError(MCError.MMFCreationFailed);
            pMsg = MapFileWrapper.MapViewOfFile(FMapping,
                983071, 0, 0, 0);
            if (pMsg == IntPtr.Zero)
                throw new MCError(MCError.MMFCreationFailed);
            // Writes the frame size at offset 0 of the frame, where senders read it back through
            // the header to size their blocks.
            Marshal.WriteInt32(pMsg,MCMMFConst.MMF_FRAME_SIZE);
            MapFileWrapper.UnmapViewOfFile(pMsg);
            // Releases the initial ownership, which opens the frame to senders.
            FMMFFreeMutex.Release();
        }
        /// <summary>
        /// Closes the named handles when the object is collected.
        /// </summary>
        ~MCMMFReceiverThread()
        {
            ThreadObj=null;
            SysUtils.CloseHandle(FMapping);
            if (FMMFFreeMutex != null) FMMFFreeMutex.Close();
            if (FStopEvent != null) FStopEvent.Close();
            if (FReceiptEvent != null) FReceiptEvent.Close();
            if (FRequestEvent != null) FRequestEvent.Close();
            if (FReplyEvent != null) FReplyEvent.Close();
        }

        /// <summary>
        /// Index 0 is the stop event, so a stop request wins and returns at once. Exceptions are
        /// swallowed so that one bad transfer doesn't end the loop.
        /// </summary>
        protected void Execute()
        {
            WaitHandle[] WaitObjs = new WaitHandle[2];
            while (!Terminated)
            {
                try
                {
                    WaitObjs[0] = FStopEvent;
                    WaitObjs[1] = FRequestEvent;
                    switch (WaitHandle.WaitAny(WaitObjs, -1, false))
                    {
                        case 0:
                            return;
                        case 1:
                            ReceiveMessage();
                            break;
                    }
                    if (Terminated) break;
                }
                catch{}
            }
        }

        /// <summary>
        /// Handshake for each block: the sender writes a 24-byte header and the payload into the
        /// frame and sets RequestEvent. This side copies the block and sets ReplyEvent. While more
        /// data follows, the sender sets ReceiptEvent, and this side then waits for the next
        /// RequestEvent. Any failure returns quietly, and the outer catch drops all exceptions.
        /// </summary>
        protected void ReceiveMessage()
        {
            long Y1, Y2, Yt;
            int T, DataSize;
            MCMMFHeader MMFHeader;
            MCMessageInfo Info, FInfo;
            MCMessage FMessage;
            IntPtr pMsg;
            MemoryStream MS;
            WaitHandle[] WaitObjs = new WaitHandle[2];
            try
            {
                MS = new MemoryStream();
                try {
                    pMsg = MapFileWrapper.MapViewOfFile(FMapping,
                        983071, 0, 0, 0);
                    if (pMsg == IntPtr.Zero)
                        return;
                    MMFHeader = new MCMMFHeader();
                    Marshal.PtrToStructure(pMsg, MMFHeader);
                    byte[] buf;
                    try
                    {
                        // Clears signals left over from an earlier transfer before the handshake
                        // starts.
                        FReceiptEvent.Reset();
                        FReplyEvent.Reset();
                        Y1 = (DateTime.Now).Ticks;
                        T = Owner.MaxTimeout;
                        // MaxTimeout is in milliseconds and DateTime ticks are 100 ns, so T*10000
                        // converts it; a 5000 ms timeout adds 50,000,000 ticks.
                        Y2 = Y1 + (long) T * 10000;
                        // The total size is taken from the header of the first block and ends the
                        // loop once that many bytes have arrived.
                        DataSize = MMFHeader.dwDataSize;
                        do
                        {
                            Marshal.PtrToStructure(pMsg, MMFHeader);
                            // Rejects headers whose block would fall outside the frame's payload
                            // area, which starts at byte 24.
                            if ((MMFHeader.dwBlockStart < 0) ||
                                (MMFHeader.dwBlockSize < 0) ||
                                (MMFHeader.dwBlockSize > MCMMFConst.MMF_FRAME_SIZE - 24))
                                return;
                            // Each block is written at its declared offset, so blocks land in
                            // place even if the stream position differs.
                            if (MMFHeader.dwBlockStart != MS.Position)
                                MS.Position = MMFHeader.dwBlockStart;
                            buf =
                                new byte[MMFHeader.dwBlockSize];
                            MapFileWrapper.ReadArray(pMsg, 24, buf);
                            MS.Write(buf, 0, MMFHeader.dwBlockSize);
                            FReplyEvent.Set();

                            Yt = (DateTime.Now).Ticks;
                            if (Yt < Y1) Yt += Int64.MaxValue - Y1;
                            if ((Yt > Y2) && (T != -1))
                                throw new MCError(MCError.TransportTimeout);
                            // Shrinks T to the milliseconds left, so all waits together stay
                            // within one MaxTimeout; -1 means wait without limit.
                            if (T != -1)
                                T = (int) ((Y2 - Yt)/10000);

                            WaitObjs[0] = FStopEvent;
                            WaitObjs[1] = FReceiptEvent;
                            switch (WaitHandle.WaitAny(WaitObjs, T, false))
                            {
                                case 0:
                                    return;
                            }

                            if (MS.Length < DataSize)
                            {
                                Yt = (DateTime.Now).Ticks;
                                if (Yt < Y1) Yt += Int64.MaxValue - Y1;
                                if ((Yt > Y2) && (T != -1))
                                    throw new MCError(MCError.TransportTimeout);
                                if (T != -1)
                                    T = (int) ((Y2 - Yt)/10000);
                                WaitObjs[0] = FStopEvent;
                                WaitObjs[1] = FRequestEvent;
                                if (WaitHandle.WaitAny(WaitObjs, T, false) != 1)
                                    return;
                            }
                        } while (MS.Length < DataSize);
                    }
                    finally
                    {
                        MapFileWrapper.UnmapViewOfFile(pMsg);
                    }
                    Info = null;
                    MS.Position = 0;
                    // The reassembled stream begins with a 4-byte little-endian sender-name length
                    // and then the ASCII name. The size check also demands 124 bytes beyond the
                    // name.
                    if (MS.Length < 4)
                        return;
                    int SMsgLen=0;
                    for (int i = 0; i < 4; i++)
                        SMsgLen |= MS.ReadByte() << (i*8);
                    if ((SMsgLen < 0) || (MS.Length < (long) SMsgLen + 124))
                        return;
                    string SMsg="";
                    if (SMsgLen > 0)
                    {
                        byte[] bSMsg = new byte[SMsgLen];
                        MS.Read(bSMsg, 0, SMsgLen);
                        SMsg = Encoding.ASCII.GetString(bSMsg, 0, SMsgLen);
                    }
                    FMessage = new MCMessage();
                    FMessage.DataSize = 0;
                    Info = new MCMessageInfo(ref FMessage);
                    Info.SMessenger = SMsg;
                    Info.ReadFromStream(MS);
                    if (Info.State == MCMessageState.imsDispatching)
                    {
                        // A new incoming message gets a local MsgID from MCMessenger.
                        Info.Message.MsgID = MCMessenger.GetMsgID();
                        if ((MS.Length - MS.Position) < Info.Message.DataSize)
                        {
                            // A send-style message whose data is short is turned into a failed
                            // reply with error 8 and queued for the sender thread. Other short
                            // messages are dropped.
                            if (Info.IsSendMsg && !Terminated)
                            {
                                Info.MCError = 8;
                                Info.State = MCMessageState.imsFailed;
                                lock (Owner)
                                {
                                    lock (Owner.OutgoingQueue)
                                    {
                                        Owner.OutgoingQueue.Add(Info);
                                    }
                                }
                            }
                            else Info = null;
                        }
                        else
                        {
                            if (Info.Message.DataSize > 0)
                            {
                                Info.Message.Data =
                                    MCBaseConst.MCMemAlloc(Info.Message.DataSize);
                                MS.Read(Info.Message.Data,
                                    0, Info.Message.DataSize);
                            }
                            else
                                Info.Message.Data = null;
                            Owner.MessageReceived(Info);
                        }
                    }
                    else
                    {
                        // Locks Owner, then OutgoingQueue, the same order the sender thread uses.
                        lock (Owner)
                        {
                            lock (Owner.OutgoingQueue)
                            {
                                FInfo = null;
                                // Removes the first waiting entry whose OrigID matches, so the
                                // reply completes that original request only once.
                                for (int i = 0; i < Owner.OutgoingQueue.Count; i++)
                                    if (((MCMessageInfo) (Owner.OutgoingQueue[i])).OrigID == Info.OrigID)
                                    {
                                        FInfo =(MCMessageInfo) (Owner.OutgoingQueue[i]);
                                        Owner.OutgoingQueue.RemoveAt(i);
                                        break;
                                    }
                            }
                        }
                        if (FInfo != null)
                        {
                            // Reply data is copied back only when the original message's DataType
                            // is non-zero. In every case the result, error and state are copied.
                            if (FInfo.Message.DataType != 0)
                            {
                                if (FInfo.Message.Data != null)
                                {
                                    FInfo.Message.DataSize = 0;
                                    FInfo.Message.Data = null;
                                }
                                FInfo.Message.DataSize = Info.Message.DataSize;
                                if (FInfo.Message.DataSize > 0)
                                {
                                    FInfo.Message.Data =
                                        MCBaseConst.MCMemAlloc(FInfo.Message.DataSize);
                                    MS.Read(FInfo.Message.Data, 0, Info.Message.DataSize);
                                }
                                else
                                    FInfo.Message.Data = null;
                                Info.Message.Data = null;
                                Info.Message.DataSize = 0;
                            }
                            FInfo.Message.Result=Info.Message.Result;
                            FInfo.MCError = Info.MCError;
                            FInfo.State = Info.State;
                            Info = null;
                            Owner.ReplyReceived(FInfo);
                        }
                        else
                            Info = null;
                    }
                }
                finally
                {
                    MS.Close();
                    MS = null;
                }
            }
            catch (System.Exception)
            {;}
        }
    }
}

/*
 * Sends queued messages to other processes through their shared-memory frames. Execute wakes once
 * for each count on Owner.OutgoingCount and calls SendMessage. SendMessage takes one queue entry
 * and serialises it as name length, name, info and data. It opens the destination's mapping, free
 * mutex and events by name, then holds the mutex while it writes the stream block by block.
 * FCancelID and FSendingInfo let the transport cancel the message being sent and wait until the
 * thread has moved on.
 */
using System;
using System.Threading;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
namespace MsgConnect
{
    public class MCMMFSenderThread
    {
        /// <summary>
        /// MsgID that the transport asks to abandon; the finally block resets it to -1 after each
        /// send.
        /// </summary>
        protected internal long FCancelID;
        /// <summary>
        /// Entry being sent right now; CancelMessageInSender polls it until it changes.
        /// </summary>
        protected internal MCMessageInfo FSendingInfo;
        protected internal ManualResetEvent FStopEvent;
        protected internal Thread ThreadObj;
        protected internal bool Terminated;
        private MCMMFTransport Owner;

        /// <summary>
        /// Must run before the thread starts, because Execute waits on FStopEvent.
        /// </summary>
        public void Initialize(MCMMFTransport Owner)
        {
            this.Owner = Owner;
            FStopEvent = new ManualResetEvent(false);
        }

        public MCMMFSenderThread(bool suspended)
        {
            System.Threading.ThreadStart MyThrStart =
                new System.Threading.ThreadStart(this.Execute);
            ThreadObj = new System.Threading.Thread(MyThrStart);
            Terminated = false;
            if (!suspended) ThreadObj.Start();
        }
        ~MCMMFSenderThread()
        {
            ThreadObj=null;
            FStopEvent.Close();
        }

        protected void Execute()
        {
            WaitHandle[] WaitObjs;
            while (!Terminated)
            {
                try
                {
                    WaitObjs = new WaitHandle[2];
                    WaitObjs[0] = FStopEvent;
                    // OutgoingCount is released once per queued message, so each wake-up handles
                    // one entry.
                    WaitObjs[1] = Owner.OutgoingCount;
                    switch (WaitHandle.WaitAny(WaitObjs, -1, false))
                    {
                        case 0:
                            return;
                        case 1:
                            SendMessage();
                            break;
                    }
                    if (Terminated) break;
                }
                catch {}
            }
        }

        protected void SendMessage()
        {
            MCMessageInfo Info;
            Info = null;

            string D;
            int Res, i;
            long Y1, Y2, Yt;
            MemoryStream MS;
            int T;
            MCMMFHeader MMFHeader = new MCMMFHeader();
            IntPtr ToUse;
            IntPtr pEvent;
            lock (Owner)
            {
                lock (Owner.OutgoingQueue)
                {
                    // Picks the first entry that is ready to go out. Entries in any other state,
                    // such as imsWaiting ones that are holding for replies, stay in the queue.
                    for (i = 0; i < Owner.OutgoingQueue.Count; i++)
                        if ((((MCMessageInfo) Owner.OutgoingQueue[i]).State ==
                             MCMessageState.imsDispatching) ||
                            (((MCMessageInfo) Owner.OutgoingQueue[i]).State ==
                             MCMessageState.imsComplete) ||
                            (((MCMessageInfo) Owner.OutgoingQueue[i]).State ==
                             MCMessageState.imsFailed))
                    {
                        Info = (MCMessageInfo)Owner.OutgoingQueue[i];
                        Owner.OutgoingQueue.RemoveAt(i);
                        break;
                    }
                }
            }
            if (Info == null)
                return;

            FSendingInfo = Info;

            try
            {
                string DQueue = Info.DQueue;
                D = Info.DMessenger;
                // An empty destination messenger fails at once with error 8.
                if (D == "")
                {
                    Info.MCError = 8;
                    Owner.DeliveryFailed(Info);
                    return;
                }
                // Opens the receiving process's mapping by the name its receiver thread created;
                // if that messenger isn't running, delivery fails with error 8.
                ToUse = MapFileWrapper.OpenFileMapping(983071, false, D + "_Mapping");

                if (ToUse == IntPtr.Zero)
                {
                    Info.MCError = (int) SysUtils.GetLastError();
                    Info.MCError = 8;
                    Owner.DeliveryFailed(Info);
                    return;
                }

                pEvent = MapFileWrapper.MapViewOfFile(ToUse, 983071,
                    0, 0, 0);
                if (pEvent == IntPtr.Zero)
                {
                    SysUtils.CloseHandle(ToUse);
                    Info.MCError = 8;
                    Owner.DeliveryFailed(Info);
                    return;
                }
                // Reads the destination header to learn its frame size, dwMMFSize.
                Marshal.PtrToStructure(pEvent, MMFHeader);

                MS = null;
                bool Created;
                bool Owned = false;
                Mutex FMMFFreeMutex =
                    new Mutex(false, D + "_MMFFreeMutex", out Created);
                SysEvent FReceiptEvent = SysEvent.OpenSysEvent(2031619, false,
                    D + "_ReceiptEvent");
                SysEvent FRequestEvent = SysEvent.OpenSysEvent(2031619, false,
                    D + "_RequestEvent");
                SysEvent FReplyEvent = SysEvent.OpenSysEvent(2031619, false,
                    D + "_ReplyEvent");

                try
                {
                    try
                    {
                        if ((FMMFFreeMutex == null) || (FReceiptEvent == null)
                            || (FRequestEvent == null) || (FReplyEvent == null))
                            throw new MCError(MCError.GenTransportFailure);

                        MS = new MemoryStream();
                        BinaryWriter W = new BinaryWriter(MS);
                        Res = Info.SMessenger.Length;
                        // Writes the sender-name length, then the ASCII name, then the info record
                        // and finally the raw data.
                        if (Res > 0) W.Write(Res);
                        W.Write(Encoding.ASCII.GetBytes(Info.SMessenger));
                        W.Flush();

                        Info.WriteToStream(MS);
                        if (Info.Message.DataSize > 0)
                            MS.Write(Info.Message.Data,
                                0, Info.Message.DataSize);
                        MS.Position = 0;

                        Y1 = (DateTime.Now).Ticks;
                        T = Owner.MaxTimeout;
                        Y2 = Y1 + (long) T*10000;

                        if (FCancelID == Info.Message.MsgID)
                            return;

                        WaitHandle[] WaitObjs = new WaitHandle[2];
                        WaitObjs[0] = FStopEvent;
                        WaitObjs[1] = FMMFFreeMutex;
                        // Waiting on the free mutex serialises senders across processes; 0 means
                        // stop was requested and 0x102 is WaitAny's timeout result.
                        Res = WaitHandle.WaitAny(WaitObjs, T, false);
                        if ((Res == 0) || (Res == 0x00000102))
                            throw new MCError(MCError.TransportTimeout);
                        // Owned records that the mutex is held, so each exit path releases it
                        // exactly once.
                        Owned = true;

                        if (FCancelID == Info.Message.MsgID)
                            return;

                        MMFHeader.dwDataSize = (int)MS.Length;
                        while (MS.Position < MS.Length)
                        {
                            if (FCancelID == Info.Message.MsgID)
                                return;

                            MMFHeader.bIsFirst = (MS.Position==0);
                            MMFHeader.dwErrorCode = 0;
                            MMFHeader.dwBlockStart = (int)MS.Position;
                            // Each block carries at most dwMMFSize-24 bytes after the 24-byte
                            // header. With a 4096-byte frame and a 10000-byte stream, the blocks
                            // are 4072, 4072 and 1856 bytes.
                            if (MMFHeader.dwMMFSize-24 < (MS.Length - MS.Position))
                                MMFHeader.dwBlockSize = MMFHeader.dwMMFSize-24;
                            else
                                MMFHeader.dwBlockSize = (int) (MS.Length - MS.Position);
                            Marshal.StructureToPtr(MMFHeader, pEvent, false);
                            byte[] buf = new byte[MMFHeader.dwBlockSize];
                            MS.Read(buf, 0, buf.Length);
                            MapFileWrapper.WriteArray(pEvent, 24, buf);

                            FRequestEvent.Set();

                            Yt = (DateTime.Now).Ticks;
                            if (Yt < Y1) Yt += Int64.MaxValue - Y1;
                            if ((Yt > Y2) && (T != -1))
                                throw new MCError(MCError.TransportTimeout);
                            if (T != -1)
                                T = (int) ((Y2 - Yt)/10000);
                            WaitObjs[0] = FStopEvent;
                            WaitObjs[1] = FReplyEvent;
                            // Anything other than ReplyEvent (stop or timeout) aborts the transfer
                            // as a timeout.
                            if (WaitHandle.WaitAny(WaitObjs, T, false) != 1)
                                throw new MCError(MCError.TransportTimeout);

                            if (FCancelID == Info.Message.MsgID)
                                return;
                            // While blocks remain, ReceiptEvent tells the receiver to wait for the
                            // next RequestEvent.
                            if (MS.Position < MS.Length) FReceiptEvent.Set();
                        }

                        // A delivered send-style message goes back into the queue as imsWaiting
                        // until the receiver thread matches its reply.
                        if ((Info.State == MCMessageState.imsDispatching)
                            && (Info.IsSendMsg)
                            && (Info.Message.MsgID != FCancelID))
                        {
                            lock (Owner)
                            {
                                lock (Owner.OutgoingQueue)
                                {
                                    Info.State = MCMessageState.imsWaiting;
                                    Owner.OutgoingQueue.Add(Info);
                                }
                            }
                        }
                        else
                            Info = null;

                        // The final ReceiptEvent lets the receiver leave its last wait. After that
                        // the mutex frees the frame for the next sender.
                        FReceiptEvent.Set();
                        FMMFFreeMutex.ReleaseMutex();
                        Owned = false;
                    }
                    catch (MCError e)
                    {
                        if (Owned)
                        {
                            FMMFFreeMutex.ReleaseMutex();
                            Owned = false;
                        }
                        Info.MCError = e.ErrorCode;
                        Owner.DeliveryFailed(Info);
                        return;
                    }
                }
                catch (System.Exception){;}
                finally
                {
                    MapFileWrapper.UnmapViewOfFile(pEvent);
                    if (Owned) FMMFFreeMutex.ReleaseMutex();
                    MS.Close();
                    MS = null;
                    SysUtils.CloseHandle(ToUse);
                    FMMFFreeMutex.Close();
                    FReceiptEvent.Close();
                    FRequestEvent.Close();
                    FReplyEvent.Close();
                }
            }
            finally
            {
                // Clearing FSendingInfo ends the polling loop in CancelMessageInSender.
                FSendingInfo = null;
                FCancelID = -1;
            }
        }
    }
}

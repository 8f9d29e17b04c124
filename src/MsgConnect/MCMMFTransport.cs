/*
 * Transport that links messengers in different processes on one machine through named shared
 * memory. MessengerName is the prefix for every named kernel object. Activating the transport
 * creates and initialises the receiver thread and then the sender thread, and starts both.
 * Deactivating it stops and joins both threads and cancels whatever is still queued.
 * DeliverMessage parses "Messenger|Queue" addresses, queues the message by priority and releases
 * OutgoingCount, once per queued message, to wake the sender thread.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
namespace MsgConnect
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(MCMMFTransport))]
    public class MCMMFTransport : MCSimpleTransport
    {
        protected string FMessengerName;
        private MCMMFReceiverThread FReceiverThread;
        private MCMMFSenderThread FSenderThread;

        public MCMMFTransport()
        {
            base.DefaultTransportName = "MMF";
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Active = false;
        }

        ~MCMMFTransport()
        {
            Dispose(false);
        }

        [Description("The name of MMF that is used to transfer the messages" +
            "from other processes on the same computer.Can't be empty.")]
        public string MessengerName
        {
            get { return FMessengerName; }
            set
            {
                if (FMessengerName != value)
                {
                    // Renaming cycles the transport off and on, so the threads are rebuilt under
                    // the new name and then restored to the previous active state.
                    bool OldActive = Active;
                    Active = false;
                    FMessengerName = value;
                    Active = OldActive;
                }
            }
        }

        protected internal override void KickSender(bool MessageFlag)
        {
            int PrevCount;
            // Adds one count to the semaphore that the sender thread waits on.
            OutgoingCount.ReleaseSemaphore(1, out PrevCount);
        }

        protected internal override void SetInfoSMessenger(MCMessageInfo Info)
        {
            Info.SMessenger = (string) MessengerName.Clone();
        }

        /// <summary>
        /// Sets the cancel ID, then polls every 100 ms until the sender thread is no longer sending
        /// this Info.
        /// </summary>
        protected internal override void CancelMessageInSender(
            MCMessageInfo Info)
        {
            if (FSenderThread != null)
            {
                FSenderThread.FCancelID = Info.Message.MsgID;
                while (FSenderThread.FSendingInfo == Info)
                    Thread.Sleep(100);
            }
        }

        protected internal override bool WasCancelled(MCMessageInfo Info)
        {
            if (FSenderThread == null)
                return false;
            return (Info.Message.MsgID == FSenderThread.FCancelID);
        }

        protected internal override bool DeliverMessage(string DestAddress,
            MCMessageInfo Info)
        {
            // Appending '\0' gives the two scans below a sentinel. "Srv|Q1" yields DMessenger
            // "Srv" and DQueue "Q1"; "|Q1", "Srv|" and an address without '|' throw
            // BadDestinationName.
            if ((DestAddress.Length > 0) && AddressValid(ref DestAddress))
            {
                DestAddress = DestAddress + "\0";
                if (DestAddress.IndexOf("|") == -1)
                    throw new MCError(MCError.BadDestinationName);
                int i, j;
                string DMessenger, DQueue;
                i = 0;
                j = 0;
                while ((DestAddress[i] != '|') && (DestAddress[i] != '\0')) i++;
                if (DestAddress[i] == '\0')
                    throw new MCError(MCError.BadDestinationName);
                if (i > 0)
                    DMessenger = DestAddress.Substring(0, i);
                else
                    throw new MCError(MCError.BadDestinationName);
                i++;
                j = i;
                while (DestAddress[i] != '\0') i++;
                if (i - j > 0)
                    DQueue = DestAddress.Substring(j, i - j);
                else
                    throw new MCError(MCError.BadDestinationName);
                Info.DQueue = DQueue;
                Info.DMessenger = DMessenger;
                Info.SMessenger = MessengerName;
                Info.Transport = this;
                Info.State = MCMessageState.imsDispatching;
                // The queue insert and the semaphore release happen under one lock, so the count
                // stays in step with the queued entries.
                lock (this)
                {
                    InsertInfoIntoQueueWithPriorities(OutgoingQueue,
                        Info, false);
                    int a;
                    OutgoingCount.ReleaseSemaphore(1, out a);
                }
                return true;
            }
            return false;
        }

        protected override bool DoSetActive()
        {
            if (Active)
            {
                if ((MessengerName == null) || (MessengerName.Length == 0))
                    throw new MCError(MCError.NoMessengerName);
                // The receiver is initialised first, because it creates the named objects and
                // fails if the name is already in use. Neither thread is started until both have
                // been initialised.
                FSenderThread = null;
                FReceiverThread = new MCMMFReceiverThread(true);
                FReceiverThread.ThreadObj.Name = TransportName + "_Receiver";
                try
                {
                    FReceiverThread.Initialize(this);
                }
                catch (System.Exception)
                {
                    FReceiverThread = null;
                    throw;
                }
                FSenderThread = new MCMMFSenderThread(true);
                FSenderThread.ThreadObj.Name = TransportName + "_Sender";
                try
                {
                    FSenderThread.Initialize(this);
                }
                catch (System.Exception)
                {
                    FSenderThread = null;
                    FReceiverThread = null;
                    throw;
                }
                FReceiverThread.ThreadObj.Start();
                FSenderThread.ThreadObj.Start();
            }
            else
            {
                // Sets both flags and stop events before joining, so that waits in progress wake
                // up.
                FSenderThread.Terminated = true;
                FSenderThread.FStopEvent.Set();
                FReceiverThread.Terminated = true;
                FReceiverThread.FStopEvent.Set();
                FReceiverThread.ThreadObj.Join();
                FSenderThread.ThreadObj.Join();
                FSenderThread = null;
                FReceiverThread = null;
                if (OutgoingQueue != null)
                    lock (OutgoingQueue)
                {
                    // Cancels each remaining entry with code 51, always taking the head entry,
                    // until the queue is empty.
                    while (OutgoingQueue.Count > 0)
                        CancelMessageByID(
                            ((MCMessageInfo) (OutgoingQueue[0])).Message.MsgID, 51);
                    }
            }
            return FActive;
        }
    }
}

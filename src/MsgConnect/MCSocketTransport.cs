/*
 * Socket-based transport that builds socket jobs with the configured buffer sizes and speed
 * limits. Delivery needs a live connection, and retries use the attempts interval.
 */
using System.Net.Sockets;
using System.Drawing;


namespace MsgConnect
{
    [ToolboxBitmapAttribute(typeof(MCSocketTransport))]
    public class MCSocketTransport : MCInetTransport
    {
        protected bool FHandshakeWaitingReply;
        protected bool FInHandshake;
        public MCSocketTransport()
        {
            DefaultTransportName = "SOCKET";
        }

        internal override MCInetConnectionEntry CreateConnectionEntry()
        {
            return new MCInetConnectionEntry();
        }

        internal override MCInetTransportJob CreateTransportJob()
        {
            MCInetTransportJob ti_job = new MCSocketTransportJob();
            ti_job.AdjustBufferSize(FIncomingBufferSize, FOutgoingBufferSize);
            ti_job.AdjustSpeedLimits(FIncomingSpeedLimit, FOutgoingSpeedLimit);
            return ti_job;
        }

        /// <summary>
        /// A message can be delivered only over an established connection.
        /// </summary>
        protected override bool NeedLiveConnectionForDelivery()
        {
            return true;		        
        }		  

        internal override long getDeliveryInterval()
        {
            return FAttemptsInterval;
        }

        internal override void NotifyJob(MCInetTransportJob Job, bool MessageFlag)
        {
            if (Job != null)
            {
                MCSocketTransportJob ti_job = (MCSocketTransportJob) Job;
                // A job is kicked only when it is neither sending nor in handshake, so new work
                // does not interrupt a transfer in progress.
                if ((!ti_job.IsSending) && (!ti_job.InHandshake))
                    KickEntrySocket(ti_job.Entry, MessageFlag);
            }
        }		
    }

    public class MCSocketConnectionEntry
    {
       public MCSocketConnectionEntry() {}
    }
}    

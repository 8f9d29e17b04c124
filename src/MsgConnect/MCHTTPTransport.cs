/*
 * Specialises the internet transport for HTTP. It names itself HTTP, builds HTTP-specific
 * connection entries and jobs, and can route connections through a proxy. When the transport
 * becomes active with UseProxy set, DoSetActive turns ProxyAddress and ProxyPort into an endpoint,
 * and each entry created afterwards copies it, so set the proxy before activation. RequestTime
 * serves as the delivery interval and is also the value the jobs send in server replies.
 */
using System;
using System.Net;
using System.Drawing;
using MsgConnect;

namespace MsgConnect
{
	[ToolboxBitmap(typeof(MCHTTPTransport))]
	/// <summary>
	///		MCHTTPTransport controls the communication via HTTP protocol.
	/// </summary>
	public class MCHTTPTransport: MCInetTransport 
	{
		protected bool         FUseProxy;
		protected IPEndPoint   FProxyIP  = null;
		protected string       FProxyAddress = "192.168.0.1";
		protected int          FProxyPort    = 3128;
		protected long         FReqTime      = 1000;

		public MCHTTPTransport ()
		{
			this.DefaultTransportName = "HTTP";
		}

		~MCHTTPTransport ()
		{
			
		}
		
		/// <summary>
		/// Each entry copies the proxy flag and the endpoint resolved at activation, which is null
		/// until DoSetActive has run with UseProxy.
		/// </summary>
		internal override MCInetConnectionEntry	CreateConnectionEntry()
		{
			var Entry = new MCHttpConnectionEntry();
			Entry.UseProxy = this.FUseProxy;
			Entry.ProxyIP = this.FProxyIP;
			return Entry;
		}

		internal override MCInetTransportJob CreateTransportJob()
		{
			MCInetTransportJob	myJob = new MCHttpTransportJob();
			
			myJob.AdjustBufferSize(this.FIncomingBufferSize, this.FOutgoingBufferSize);
			myJob.AdjustSpeedLimits(this.FIncomingSpeedLimit, this.FOutgoingSpeedLimit);

			return myJob;
		}

		/// <summary>
		/// Wakes the entry's socket only when the job is not in the middle of a send.
		/// </summary>
		internal override void NotifyJob(MCInetTransportJob Job, bool MessageFlag) {
			if (!Job.IsSending) {
				this.KickEntrySocket(Job.Entry, MessageFlag);
			}
		}

		internal override long getDeliveryInterval()
		{
			return this.FReqTime;
		}

		public bool UseProxy {
			get { return this.FUseProxy; }
			set {
				this.FUseProxy = value;
			}
		}

		public int ProxyPort {
			get { return this.FProxyPort; }
			set {
				this.FProxyPort = value;
			}
		}

		protected override bool NeedLiveConnectionForDelivery()
		{
			return false;
		}

		public string ProxyAddress {
			get { return this.FProxyAddress; }
			set {
				this.FProxyAddress = value;
			}
		}

		public long RequestTime {
			get { return this.FReqTime; }
			set {
				this.FReqTime = value;
			}
		}

		protected override bool DoSetActive() 
		{
			bool superResult = base.DoSetActive();
			// The address is first parsed as a literal IP, then looked up through DNS, taking the
			// first address found; a lookup failure propagates out of activation.
			if ((this.Active) && this.UseProxy)
			{
				IPAddress address = null;
				try {
					address = IPAddress.Parse(this.FProxyAddress);
				} catch(Exception) {
					try {
						address = System.Net.Dns.GetHostByName(this.FProxyAddress).AddressList[0];
					} catch(Exception) {
						address = null;
						throw;
					}
				}
				this.FProxyIP = new IPEndPoint(address, this.ProxyPort);
			}
			return superResult;
		}
	}
}

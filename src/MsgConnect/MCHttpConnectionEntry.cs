using System.Net;

namespace MsgConnect
{
	/// <summary>
	/// This class is responsible for storing the HTTP context and provide some exclusive methods of HTTP protocol.
	/// </summary>
	public class MCHttpConnectionEntry: MCInetConnectionEntry
	{
		/// <summary>
		/// Is more other messages available?
		/// </summary>
		protected bool FMoreData;
		/// <summary>
		/// How long to wait for next server request.
		/// </summary>
		protected int FReqInterval;
		/// <summary>
		/// The length of message line in HTTP protocol.
		/// </summary>
		protected int FContentLength;
		/// <summary>
		/// Whether to use Http proxy server or not.
		/// </summary>
		protected bool FUseProxy;
		/// <summary>
		/// The IP address and port of Http proxy server.
		/// </summary>
		protected IPEndPoint FProxyIP;
		/// <summary>
		/// The Url of remote machine's file for start communication.
		/// </summary>
		protected string FURL;

		/// <summary>
		/// Whether to use Http proxy server or not.
		/// </summary>
		public bool UseProxy
		{
			get { return FUseProxy; }
			set { FUseProxy = value; }
		}

		/// <summary>
		/// The IP address and port of Http proxy server.
		/// </summary>
		public IPEndPoint ProxyIP
		{
			get { return FProxyIP; }
			set { FProxyIP = value; }
		}

		/// <summary>
		/// The length of message line in HTTP protocol.
		/// </summary>
		public int ContentLength
		{
			get { return FContentLength; }
			set { FContentLength = value; }
		}

		/// <summary>
		/// The Url of remote machine's file for start communication.
		/// </summary>
		public string URL
		{
			get { return FURL; }
			set { FURL = value; }
		}

		/// <summary>
		/// The proxy settings are copied in by the transport in CreateConnectionEntry.
		/// </summary>
		public MCHttpConnectionEntry (): base()
		{
			this.FContentLength = 0;
			this.FUseProxy = false;
			this.FProxyIP = null;
			this.FURL = null;
		}
		
		~MCHttpConnectionEntry ()
		{
			
		}

		/// <summary>
		/// Reset also clears UseProxy and ProxyIP. The transport has to set them again when it
		/// reuses the entry.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.FContentLength = 0;
			this.FUseProxy = false;
			this.FProxyIP = null;
			this.FURL = null;
		}
	}
}

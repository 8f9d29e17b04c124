/*
 * Socket-based message transport base class that holds connection, memory, speed and proxy
 * settings, a thread pool of socket threads, an optional listener job, a list of connection
 * entries and a transport-level outgoing queue. DeliverMessage parses a destination into
 * messenger, URL and queue. PutMessageToOutgoing then either adds the message to an existing
 * connection's job queue and notifies that job, or parks it in OutgoingQueue and calls
 * InitiateDelivery, which opens a new client connection and moves every queued message for the
 * same host and port onto it. Received messages and replies go into the messenger's incoming or
 * complete queue, and the matching events are set. lock(this) guards the connection list and
 * OutgoingQueue, and each entry and job queue is locked inside it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.ComponentModel;
using System.Threading;

namespace MsgConnect {

public abstract class MCInetTransport : MCBaseTransport, IMCThreadFactory
{
  /// <summary>
  /// Milliseconds between connection attempts; it is only stored here and exposed through
  /// AttemptsInterval.
  /// </summary>
  protected long FAttemptsInterval;
  protected int FConnectionTimeout;
  protected int FAttemptsToConnect;
  /// <summary>
  /// Holds MCInetConnectionEntry objects, one per live or pending connection; it is searched under
  /// lock(this) by FindEntry, CancelMessage, CleanupMessages and the counting methods.
  /// </summary>
  protected internal ArrayList FConnections;
  protected bool FFailOnInactive;
  protected long FInactivityTime;
  protected int FIncomingMemoryThreshold;

  protected int FMessengerPort;
  protected string FMessengerAddress = "0.0.0.0";
  protected int FOutgoingMemoryThreshold;
  protected string FTempFilesFolder;
  /// <summary>
  /// Pool built with this transport as its thread factory, so every worker it creates comes from
  /// CreateThread.
  /// </summary>
  internal MCThreadPool FThreadPool;
  protected MCInetTransportMode FTransportMode;
  protected bool FUseTempFilesForIncoming;
  protected bool FUseTempFilesForOutgoing;
  protected bool FRoutingAllowed;
  protected IntPtr OutgoingCount;
  /// <summary>
  /// Messages that are not yet assigned to any connection; InitiateDelivery drains them into new
  /// jobs, and CleanOutgoingQueue cancels them on deactivation.
  /// </summary>
  protected internal ArrayList OutgoingQueue;
  protected bool FNoTransformerFallback;
  protected int FIncomingBufferSize;
  protected int FOutgoingBufferSize;
  protected int FIncomingSpeedLimit;
  protected int FOutgoingSpeedLimit;
  protected bool FReuseServerPort;
  protected bool FUseSocks;
  protected string FSocksServer;
  protected int FSocksPort;
  protected string FSocksUserCode;
  protected string FSocksPassword;
  protected MCSocksVersion FSocksVersion;
  protected MCSocksAuthentication FSocksAuthentication;
  protected bool FSocksResolveAddress;
  protected bool FUseWebTunneling;
  protected string FWebTunnelAddress;
  protected int FWebTunnelPort;
  protected MCWebTunnelAuthentication FWebTunnelAuthentication;
  protected string FWebTunnelUserId;
  protected string FWebTunnelPassword;
  protected MCSocketFactory  FDefaultSocketFactory;
  /// <summary>
  /// Optional user factory; while it is null, CreateClientSocket and CreateServerSocket fall back
  /// to FDefaultSocketFactory.
  /// </summary>
  protected MCSocketFactory  FSocketFactory;
  protected MCBandwidthPolicy FBandwidthPolicy;

  /// <summary>
  /// Listener created only in P2P or server mode while active; MessengerPortBound reads its port.
  /// </summary>
  private MCInetListenerJob FListenerJob;

  protected event MCSocketConnectedEvent FOnConnected;
  protected event MCSocketDisconnectedEvent FOnDisconnected;

  public MCInetTransport()
  {
    FAttemptsToConnect = 0;
    FConnectionTimeout = 10000;
    // Assigned through the property, so its setter's deactivate/restore sequence runs.
    MessengerPort = 14583;
    DefaultTransportName = "Socket";
    OutgoingQueue = new ArrayList();
    FThreadPool = new MCThreadPool(this);
    // Overrides the 0 set above, so a new transport makes one connection attempt by default.
    FAttemptsToConnect = 1;
    FNoTransformerFallback = false;
    FRoutingAllowed = true;
    FConnections = new ArrayList();
    FIncomingBufferSize = 8192;
    FOutgoingBufferSize = 8192;
    FIncomingSpeedLimit = 0;
    FOutgoingSpeedLimit = 0;
    FMessengerAddress = "0.0.0.0";
    FSocketFactory = null;
    FDefaultSocketFactory = new MCStdSocketFactory();
    FBandwidthPolicy = MCBandwidthPolicy.bpStrict;

    FReuseServerPort = true;
    FUseSocks = false;
    FSocksPort = 1080;
    FSocksUserCode = null;
    FSocksPassword = null;
    FSocksVersion = MCSocksVersion.mcSocksV5;
    FSocksAuthentication = MCSocksAuthentication.saNoAuthentication;

    FListenerJob = null;
  }

  protected override void Dispose(bool disposing)
  {
    base.Dispose(disposing);
    // Setting Active to false goes through DoSetActive, which stops the listener, clears the
    // thread pool and cancels messages still waiting in OutgoingQueue.
    Active = false;
  }

  ~MCInetTransport()
  {
    Dispose(false);
  }

  /// <summary>
  /// Factory method called by FThreadPool whenever it needs a worker, so pool threads are socket
  /// threads bound to this transport's pool.
  /// </summary>
  public MCWorkerThread CreateThread()
  {
    return new MCSocketThread(FThreadPool);
  }

  /// <summary>
  /// Compares two remote addresses after ParseRemoteAddr splits each into client id, connection id,
  /// host and port. A null or empty address never matches. The non-strict form compares only host
  /// and port, and the strict form also requires equal client ids. Connection ids are never
  /// compared. Host text is compared exactly, so a name and an IP for the same machine do not
  /// match.
  /// </summary>
  public static bool CompareAddress(string Addr1, string Addr2, bool Strict)
  {
    if(Addr1 == null || Addr2 == null)
    {
      return false;
    }
    if(Addr1.Equals("") || Addr2.Equals(""))
    {
      return false;
    }

    UInt32 ClientId1 = 0, ClientId2 = 0, ConnId1 = 0, ConnId2 = 0;
    int port1 = 0, port2 = 0;
    string Addr11 = null, Addr22 = null;

    MCInetTransportJob.ParseRemoteAddr(Addr1, out ClientId1, out ConnId1, out Addr11, out port1);
    MCInetTransportJob.ParseRemoteAddr(Addr2, out ClientId2, out ConnId2, out Addr22, out port2);

    if(!Strict)
    {
      return Addr11.Equals(Addr22) && (port1 == port2);
    }
    else
    {
      return (ClientId1 == ClientId2) && Addr11.Equals(Addr22) && (port1 == port2);
    }
  }

  [Description("Use AttemptsInterval property to specify how much time should be spent between attempts to connect to remote side. Time is expressed in ms. 0 means do not wait.")]
  [Category("Connection")]
  public long AttemptsInterval
  {
    get
    {
      return FAttemptsInterval;
    }
    set
    {
      FAttemptsInterval = value;
    }
  }

  [Browsable(false)]
  public MCSocketFactory SocketFactory
  {
    get
    {
      return FSocketFactory;
    }
    set
    {
      FSocketFactory = value;
    }
  }

  /// <summary>
  /// Negative values are ignored by the setter, so the previous count stays.
  /// </summary>
  [Category("Connection")]
  [Description("With AttemptsToConnect you specify how much time the thread will try to connect to the remote side before giving up and marking the messages with failed status. 0 means try until all messages are cancelled.")]
  public int AttemptsToConnect
  {
    get
    {
      return FAttemptsToConnect;
    }
    set
    {
      if(value >= 0)
      {
        FAttemptsToConnect = value;
      }
    }
  }

  /// <summary>
  /// Reads and writes go straight to the pool; the transport keeps no copy.
  /// </summary>
  [Browsable(false)]
  public int ThreadPoolSize
  {
    get
    {
      return FThreadPool.Size;
    }
    set
    {
      FThreadPool.Size = value;
    }
  }

  /// <summary>
  /// Maps to the pool's MaxSize.
  /// </summary>
  [Description("Use ClientThreadLimit to limit the number of client threads that can be started at the same time. 0 - start as many threads as needed.")]
  public int ClientThreadLimit
  {
    get
    {
      return FThreadPool.MaxSize;
    }
    set
    {
      FThreadPool.MaxSize = value;
    }
  }

  [Description("When FailOnInactive is true and Active property is set to false, any pending messages are canceled and marked as failed. When FailOnInactive is false, messages are kept in hope for delivery in future.")]
  public bool FailOnInactive
  {
    get
    {
      return FFailOnInactive;
    }
    set
    {
      if(FFailOnInactive != value)
      {
        FFailOnInactive = value;
      }
    }
  }

  /// <summary>
  /// Negative values are ignored by the setter.
  /// </summary>
  [Category("Connection")]
  [Description("Use ConnectionTimeout property to specify how much time should be spenttrying to establish connection.Time is expressed in ms. 0 means wait for system-defined time.")]
  public int ConnectionTimeout
  {
    get
    {
      return FConnectionTimeout;
    }
    set
    {
      if(value >= 0)
      {
        FConnectionTimeout = value;
      }
    }
  }

  /// <summary>
  /// Negative values are ignored by the setter.
  /// </summary>
  [Category("Connection")]
  [Description("Specifies connection inactivity time in milliseconds - time after which idle connection is disconnected. Set 0 to wait until socket is closed by the other side.  ")]
  public long InactivityTime
  {
    get
    {
      return FInactivityTime;
    }
    set
    {
      if(value >= 0)
      {
        FInactivityTime = value;
      }
    }
  }

  [Description("Temporary files for incoming data are used when data size exceeds the value of this property. If the amount of data to be received is less than threshold, memory stream  is used.")]
  [Category("Memory")]
  public int IncomingMemoryThreshold
  {
    get
    {
      return FIncomingMemoryThreshold;
    }
    set
    {
      // Zero, negative and unchanged values are ignored. While active the assignment takes the
      // same monitor as the queue methods, so it waits for any queue operation in progress.
      if((FIncomingMemoryThreshold != value) && (value > 0))
      {
        if(this.Active)
        {
          Monitor.Enter(this);
        }
        FIncomingMemoryThreshold = value;
        if(this.Active)
        {
          Monitor.Exit(this);
        }
      }
    }
  }

  [Description("This address is used to bind the listening socket to. Use 0 to bind to any address. Use specific IP to bind only to the interface, to which the address belongs.")]
  [Category("Connection")]
  public string MessengerAddress
  {
    get
    {
      return FMessengerAddress;
    }
    set 
    {
      // The transport is stopped while the address changes and then returned to its previous
      // state, so the listener rebinds to the new address.
      if(FMessengerAddress != value)
      {
        bool bActive = this.Active;
        this.Active = false;

        // Dns.Resolve is called only for its exception: a name that cannot be resolved throws
        // before the field is assigned. The broadcast address is not resolved.
        if("255.255.255.255" != value)
        {
          System.Net.Dns.Resolve(value);
        }

        FMessengerAddress = value;

        this.Active = bActive;
      }
    }
  }

  [Category("Connection")]
  [Description("The number of the port that the receiver socket will listen. Used to receive messages from other computers.")]
  public int MessengerPort
  {
    get 
    {
      return FMessengerPort;
    }
    set 
    {
      // Changing the port deactivates and then restores the previous Active state, so a running
      // listener is recreated on the new port.
      if(FMessengerPort != value)
      {
      bool bActive = this.Active;
      this.Active = false;
      FMessengerPort = value;
      this.Active = bActive;
      }
    }
  }

  [Description("The number of the port that the receiver socket is listening on. Used to receive messages from other computers.")]
  [Category("Connection")]
  public int MessengerPortBound
  {
    get
    {
      // Returns the port the listener actually bound, which can differ from MessengerPort; it is 0
      // while inactive or when no listener exists, as in client mode.
      if(this.Active && FListenerJob != null)
      {
        return FListenerJob.Listener.LocalPort;
      }
      return 0;
    }
  }

  [Description("Temporary files for outgoing data are used when data size exceeds the value of this property. If the amount of data to be sent is less than threshold, memory stream is used.")]
  [Category("Memory")]
  public int OutgoingMemoryThreshold
  {
    get
    {
      return FOutgoingMemoryThreshold;
    }
    set
    {
      // Unlike IncomingMemoryThreshold, any changed value is accepted here, including zero or
      // negative.
      if(FOutgoingMemoryThreshold != value)
      {
        if(this.Active)
        {
          Monitor.Enter(this);

        }
        FOutgoingMemoryThreshold = value;
        if(this.Active)
        {
          Monitor.Exit(this);
        }
      }
    }
  }

  [Description("Specifies whether the listening socket is created with \"reuse port\" flag.")]
  public bool ReuseServerPort
  {
    get
    {
      return FReuseServerPort;
    }
    set
    {
      FReuseServerPort = value;
    }
  }

  [Description("Defines the folder where temporary files will be stored. If the folder is not specified, system default folder is used.  ")]
  public string TempFilesFolder
  {
    get
    {
      return FTempFilesFolder;
    }
    set
    {
      FTempFilesFolder = value;
    }
  }

  [Category("Connection")]
  [Description("TransportMode specifies how the connections are established. In P2P mode connection can be initiated or accepted. This is optimal for LANs and when both sides are not behind the proxy/firewall. In server mode connections are only accepted, but not initiated. This mode is optimal for servers that are supposed to accept connections from clients which are behind the proxy/firewall. In client mode connections are only initiated, but not accepted. This mode is optimal for clients that might work behind the proxy/firewall.")]
  public MCInetTransportMode TransportMode
  {
    get
    {
      return FTransportMode;
    }
    set
    {
      // While active the transport is restarted so that DoSetActive creates or skips the listener
      // according to the new mode.
      if(this.Active)
      {
        this.Active = false;
        FTransportMode = value;
        this.Active = true;
      }
      else
      {
        FTransportMode = value;
      }
    }
  }

  [Description("Defines whether temporary files are used for incoming data.When UseTempFiles is true, temporary files are placed in the folder defined by TempFilesFolder.When UseTempFiles is false, temporary files are not used and the data is stored in memory. ")]
  public bool UseTempFilesForIncoming
  {
    get
    {
      return FUseTempFilesForIncoming;
    }
    set
    {
      if(FUseTempFilesForIncoming != value)
      {
        // While active the flag is changed under lock(this), so it does not switch in the middle
        // of a queue operation that holds that lock.
        if(this.Active)
        {
          Monitor.Enter(this);
        }
        FUseTempFilesForIncoming = value;
        if(this.Active)
        {
          Monitor.Exit(this);
        }
      }
    }
  }

  [Description("Defines whether temporary files are used for outgoing data.When UseTempFiles is true, temporary files are placed in the folder defined by TempFilesFolder.When UseTempFiles is false, temporary files are not used and the data is stored in memory. ")]
  public bool UseTempFilesForOutgoing
  {
    get
    {
      return FUseTempFilesForOutgoing;
    }
    set
    {
      if(FUseTempFilesForOutgoing != value)
      {
        if(Active)
        {
          Monitor.Enter(this);
        }
        FUseTempFilesForOutgoing = value;
        if(Active)
        {
          Monitor.Exit(this);
        }
      }
    }
  }

  public MCBandwidthPolicy BandwidthPolicy
  {
    get
    {
      return FBandwidthPolicy;
    }
    set
    {
      FBandwidthPolicy = value;
    }
  }

  [Description("Defines whether message routing is allowed")]
  public bool RoutingAllowed
  {
    get
    {
      return FRoutingAllowed;
    }
    set
    {
      FRoutingAllowed = value;
    }
  }

  [Description("Specifies that if the unknown transformer is used, connection must not be established")]
  public bool NoTransformerFallback
  {
    get
    {
      return FNoTransformerFallback;
    }
    set
    {
      FNoTransformerFallback = value;
    }
  }

  [Description("Specifies size of incoming buffer for transport")]
  public int IncomingBufferSize
  {
    get
    {
      return FIncomingBufferSize;
    }
    set
    {
      // Values below 1024 are ignored, so the buffer never drops under 1 KB.
      if(value != FIncomingBufferSize && value >= 1024)
      {
        FIncomingBufferSize = value;
      }
    }
  }

  [Description("Specifies size of outgoing buffer for transport")]
  public int OutgoingBufferSize
  {
    get
    {
      return FOutgoingBufferSize;
    }
    set
    {
      // Same 1024-byte floor as IncomingBufferSize.
      if(value != FOutgoingBufferSize && value >= 1024)
      {
        FOutgoingBufferSize = value;
      }
    }
  }

  [Description("Specifies maximum size of data to receive per second")]
  public int IncomingSpeedLimit
  {
    get
    {
      return FIncomingSpeedLimit;
    }
    set
    {
      // Any value is stored; the constructor's default of 0 means no limit is set here.
      if(value != FIncomingSpeedLimit)
      {
        FIncomingSpeedLimit = value;
      }
    }
  }

  [Description("Specifies maximum size of data to sen per second")]
  public int OutgoingSpeedLimit
  {
    get
    {
      return FOutgoingSpeedLimit;
    }
    set
    {
      if(value != FOutgoingSpeedLimit)
      {
        FOutgoingSpeedLimit = value;
      }
    }
  }

  [Description("Defines if the SOCKS proxy should be used")]
  public bool UseSocks
  {
    get
    {
      return FUseSocks;
    }
    set
    {
      FUseSocks = value;
    }
  }

  [Description("Specifies the address of SOCKS server")]
  public string SocksServer
  {
    get
    {
      return FSocksServer;
    }
    set
    {
      FSocksServer = value;
    }
  }

  [Description("Specifies the port of SOCKS server")]
  public int SocksPort
  {
    get
    {
      return FSocksPort;
    }
    set
    {
      // The cast keeps only the low 16 bits; for example 70000 is stored as 70000 - 65536 = 4464.
      FSocksPort = (System.UInt16)value;
    }
  }

  [Description("User name for SOCKS authentication")]
  public string SocksUserCode
  {
    get
    {
      return FSocksUserCode;
    }
    set
    {
      FSocksUserCode = value;
    }
  }

  [Description("Password for SOCKS authentication")]
  public string SocksPassword
  {
    get
    {
      return FSocksPassword;
    }
    set
    {
      FSocksPassword = value;
    }
  }

  [Description("SOCKS version")]
  public MCSocksVersion SocksVersion
  {
    get
    {
      return FSocksVersion;
    }
    set
    {
      FSocksVersion = value;
    }
  }
  
  [Description("Specifies if authentication is to be used")]
  public MCSocksAuthentication SocksAuthentication
  {
    get
    {
      return FSocksAuthentication;
    }
    set
    {
      FSocksAuthentication = value;
    }
  }

  [Description("Defines if the address should be resolved or passed to SOCKS server for resolving")]
  public bool SocksResolveAddress
  {
    get
    {
      return FSocksResolveAddress;
    }
    set
    {
      FSocksResolveAddress = value;
    }
  }

  [Description("Indicates whether web tunneling should be used.")]
  public bool UseWebTunneling
  {
    get
    {
      return this.FUseWebTunneling;
    }
    set
    {
      // Turning tunneling on also switches SOCKS off, so at most one proxy kind is enabled through
      // this setter; turning tunneling off does not re-enable SOCKS.
      this.FUseWebTunneling = value;
      if(value)
      {
        UseSocks = false;
      }
    }
  }

  [Description("Specifies web tunneling proxy address.")]
  public string WebTunnelAddress
  {
    get
    {
      return FWebTunnelAddress;
    }
    set
    {
      FWebTunnelAddress = value;
    }
  }

  [Description("Specifies web tunneling proxy port.")]
  public int WebTunnelPort
  {
    get
    {
      return FWebTunnelPort;
    }
    set
    {
      FWebTunnelPort = value;
    }
  }

  [Description("Indicates method of connection authentication on proxy.")]
  public MCWebTunnelAuthentication WebTunnelAuthentication
  {
    get
    {
      return FWebTunnelAuthentication;
    }
    set
    {
      FWebTunnelAuthentication = value;
    }
  }

  [Description("Specifies proxy user id.")]
  public string WebTunnelUserId
  {
    get
    {
      return FWebTunnelUserId;
    }
    set
    {
      FWebTunnelUserId = value;
    }
  }

  [Description("Specifies proxy user id.")]
  public string WebTunnelPassword
  {
    get
    {
      return FWebTunnelPassword;
    }
    set
    {
      FWebTunnelPassword = value;
    }
  }

  public event MCSocketConnectedEvent OnConnected
  {
    add
    {
      FOnConnected += value;
    }
    remove
    {
      FOnConnected -= value;
    }
  }
  public event MCSocketDisconnectedEvent OnDisconnected
  {
    add
    {
      FOnDisconnected += value;
    }
    remove
    {
      FOnDisconnected -= value;
    }
  }
  
  /// <summary>
  /// Raises OnConnected only when handlers are attached; the handlers run on the caller's thread.
  /// </summary>
  protected internal void FireOnConnected(object sender, MCSocketConnectedEventArgs args)
  {
    if(FOnConnected != null)
    {
      FOnConnected(sender, args);
    }
  }

  protected internal void FireOnDisconnected(object sender, MCSocketDisconnectedEventArgs args)
  {
    if(FOnDisconnected != null)
    {
      FOnDisconnected(sender, args);
    }
  }

  /// <summary>
  /// Takes a message out of every place it may sit. The connection found for its destination drops
  /// it as the current message, clearing the stream and telling the job it is no longer sending,
  /// and removes it from that job's queue. It is then removed from the given queue, or, when none
  /// is given, from the first job queue that holds it and from OutgoingQueue.
  /// </summary>
  protected internal override void CancelMessage(ArrayList Queue, MCMessageInfo Info)
  {
    MCInetConnectionEntry Entry = null;
    lock(this)
    {
      String EntryKey = Info.DMessenger;

      Entry = FindEntry(EntryKey, Info);
      if(Entry != null)
      {
        lock(Entry)
        {
          // Clearing only applies if this message is the one the entry is sending right now; other
          // messages on the same entry are left alone.
          if(Entry.Info == Info)
          {
            Entry.Info = null;
            Entry.OutgoingStream = null;
            if ( Entry.ProcessingJob != null ) {
              // tell the job that we are not sending any more
              Entry.ProcessingJob.IsSending = false;
            }
          }
        }

        if(Entry.ProcessingJob != null)
        {
          lock(Entry.ProcessingJob.OutgoingQueue)
          {
            Entry.ProcessingJob.OutgoingQueue.Remove(Info);
          }
        }
      }

      if(Queue != null)
      {
        Queue.Remove(Info);
      }
      else
      {
        // With no queue given, the message may sit in any connection's job queue, so the first job
        // queue that contains it is searched and cleared.
        for(int i = 0; i < this.FConnections.Count; i++)
        {
          Entry = (MCInetConnectionEntry)this.FConnections[i];
          lock(Entry)
          {
            if(Entry.ProcessingJob != null)
            {
              int index = Entry.ProcessingJob.OutgoingQueue.IndexOf(Info);
              if(index != -1)
              {
                lock(Entry.ProcessingJob.OutgoingQueue)
                {
                  Entry.ProcessingJob.OutgoingQueue.RemoveAt(index);
                }
                break;
              }
            }
          }
        }
        OutgoingQueue.Remove(Info);
      }
    }
  }

  /// <summary>
  /// Expires messages whose Timeout has elapsed, first in OutgoingQueue and then in each
  /// connection's job queue. Expired ones are cancelled, marked imsExpired, added to the
  /// messenger's complete queue, and their reply flags are set. A Timeout of 0 never expires.
  /// </summary>
  protected internal override void CleanupMessages()
  {
    int i = 0;
    MCMessageInfo Info = null;

    int MilliSeconds = 0;
    bool Expired = false;


    lock(this)
    {
      // One tick reading is shared by every queue, so all messages are judged against the same
      // moment.
      MilliSeconds = System.Environment.TickCount;

      i = 0;
      while(i < OutgoingQueue.Count)
      {
        Info = (MCMessageInfo)OutgoingQueue[i];
        if(Info.Timeout == 0)
        {
          i++;
          continue;
        }

        // Handles the tick counter wrapping. For example, StartTime 4294967000 and a current tick
        // of 500 give 4294967295 - 4294967000 + 500 = 795 ms elapsed, which expires a 700 ms
        // timeout.
        if(MilliSeconds < Info.StartTime)
        {
          Expired = (UInt32.MaxValue - Info.StartTime + MilliSeconds) >= Info.Timeout;
        }
        else
        {
          Expired = (MilliSeconds - Info.StartTime) >= Info.Timeout;
        }
        if(Expired)
        {
          // CancelMessage removes the message from OutgoingQueue, so the next message shifts into
          // index i and i is not advanced.
          this.CancelMessage(OutgoingQueue, Info);
          Info.State = MCMessageState.imsExpired;
          if(FMessenger != null)
          {
            lock(FMessenger)
            {
              lock(FMessenger.CompleteQueue)
              {
                FMessenger.CompleteQueue.Add(Info);
              }
              FMessenger.CompleteEvent.Set();
              if(Info.ReplyFlag != null)
              {
                Info.ReplyFlag.Set();
              }
            }
          }
        }
        else
        {
          i++;
        }
      }

      MCInetConnectionEntry Entry = null;
      // Same expiry pass for each connection's job queue; lock(this) is still held, and the nested
      // CancelMessage call re-enters the same monitors.
      for(int j = 0; j < this.FConnections.Count; j++)
      {
        Entry = (MCInetConnectionEntry)FConnections[j];
        lock(Entry)
        {
          if(Entry.ProcessingJob != null)
          {
            MCInetTransportJob Job = Entry.ProcessingJob;
            i = 0;
            lock(Job.OutgoingQueue)
            {
              while(i < Job.OutgoingQueue.Count)
              {
                Info = (MCMessageInfo)Job.OutgoingQueue[i];
                if(Info.Timeout == 0)
                {
                  i++;
                }
                else
                {
                  if(MilliSeconds < Info.StartTime)
                  {
                    Expired = (UInt32.MaxValue - Info.StartTime + MilliSeconds) >= Info.Timeout;
                  }
                  else
                  {
                    Expired = (MilliSeconds - Info.StartTime) >= Info.Timeout;
                  }
                  if(Expired)
                  {
                    this.CancelMessage(Job.OutgoingQueue, Info);
                    Info.State = MCMessageState.imsExpired;
                    if(FMessenger != null)
                    {
                      lock(FMessenger)
                      {
                        lock(FMessenger.CompleteQueue)
                        {
                          FMessenger.CompleteQueue.Add(Info);
                        }
                        FMessenger.CompleteEvent.Set();
                        if(Info.ReplyFlag != null)
                        {
                          Info.ReplyFlag.Set();
                        }
                      }
                    }
                  }
                  else
                  {
                    i++;
                  }
                }
              }
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Total of unassigned messages plus those waiting in every connection job's queue, counted under
  /// the transport lock so the list does not change meanwhile.
  /// </summary>
  public override int GetOutgoingMessagesCount()
  {
    int Result = 0;

    MCInetConnectionEntry Entry = null;
    lock(this)
    {
      Result += this.OutgoingQueue.Count;

      for(int i = 0; i < this.FConnections.Count; i++)
      {
        Entry = (MCInetConnectionEntry)this.FConnections[i];
        lock(Entry)
        {
          if(Entry.ProcessingJob != null)
          {
            Result += Entry.ProcessingJob.OutgoingQueue.Count;
          }
        }
      }
    }

    return Result;
  }

  /// <summary>
  /// Looks for a message by MsgID, first in OutgoingQueue and then in each job queue, and returns
  /// null when none matches.
  /// </summary>
  internal override MCMessageInfo GetMessageByID(long MsgID)
  {
    int i = 0;
    MCMessageInfo Info0 = null;
    MCMessageInfo Info = null;

    lock(this)
    {
      for(i = 0; i < this.OutgoingQueue.Count; i++)
      {
        Info0 = (MCMessageInfo)OutgoingQueue[i];
        if(Info0.Message.MsgID == MsgID)
        {
          Info = Info0;
          break;
        }
      }

      if(Info == null)
      {
        MCInetConnectionEntry Entry = null;
        for(int j = 0; j < this.FConnections.Count; j++)
        {
          Entry = (MCInetConnectionEntry)FConnections[j];
          lock(Entry)
          {
            if(Entry.ProcessingJob != null)
            {
              MCInetTransportJob Job = Entry.ProcessingJob;
              i = 0;
              lock(Job.OutgoingQueue)
              {
                for(i = 0; i < Job.OutgoingQueue.Count; i++)
                {
                  Info0 = (MCMessageInfo)(Job.OutgoingQueue[i]);
                  if(Info0.Message.MsgID == MsgID)
                  {
                    Info = Info0;
                    break;
                  }
                }
              }
            }
          }
        }
      }
    }

    return Info;
  }
  /// <summary>
  /// Uses the user factory when set, otherwise the default one, and initialises the socket as a
  /// stream socket before it is returned.
  /// </summary>
  internal virtual MCSocket CreateClientSocket()
  {
    MCSocket newSocket;
    if(FSocketFactory != null)
    {
      newSocket = FSocketFactory.CreateClientSocket();
    }
    else
    {
      newSocket = FDefaultSocketFactory.CreateClientSocket();
    }

    newSocket.Init(MCSocketType.istStream);
    return newSocket;
  }

  /// <summary>
  /// Unlike client sockets, no Init call is made here; the listener job receives the socket as the
  /// factory returns it.
  /// </summary>
  internal virtual MCSocket CreateServerSocket()
  {
    MCSocket newSocket;
    if(FSocketFactory != null)
    {
      newSocket = FSocketFactory.CreateServerSocket();
    }
    else
    {
      newSocket = FDefaultSocketFactory.CreateServerSocket();
    }

    return newSocket;
  }

  internal virtual MCInetListenerJob CreateListenerJob()
  {
    // Owner is set before Initialize, so the job can reach its transport while initialising.
    MCInetListenerJob NewJob = new MCInetListenerJob();
    NewJob.Owner = this;
    NewJob.Initialize(CreateServerSocket());
    return NewJob;
  }

  /// <summary>
  /// Parses a messenger name into client and connection ids. Non-zero ids are kept only when the
  /// name contains a colon; otherwise both are reset to 0.
  /// </summary>
  internal void ExtractConnID(ref string SocketName, out UInt32 ClientId, out UInt32 ConnId)
  {
    int port = -1;
    string strIP = null;
    MCInetTransportJob.ParseRemoteAddr(SocketName, out ClientId, out ConnId, out strIP, out port);

    if(ClientId != 0 || ConnId != 0)
    {
      int Index = SocketName.IndexOf(':');
      if(Index != -1)
      {
        SocketName.Remove(0, Index + 1);
      }
      else
      {
        ClientId = 0;
        ConnId = 0;
      }
    }
  }

  protected internal override bool DeliverMessage(String DestAddress, MCMessageInfo Info)
  {
    if((DestAddress.Length > 0) && AddressValid(ref DestAddress))
    {
      // The appended NUL serves as a sentinel, so the scanning loops below can stop without
      // separate length checks.
      DestAddress = DestAddress + "\0";

      if(DestAddress.IndexOf("|") == -1)
      {
        throw new MCError((int)MCErrorE.IMERR_INVDESTINATION);
      }
      else
      {
        String Messenger, URL, QueueName;
        int i = 0;

        // Stops at the first '|' or '/', which marks the end of the messenger name.
        for(; (DestAddress[i] != '|') && 
          (DestAddress[i] != '/') && 
          (DestAddress[i] != '\0'); i++)    {};

        if(DestAddress[i] == '\0')
        {
          throw new MCError((int)MCErrorE.IMERR_INVDESTINATION);
        }

        if(i > 0)
        {
          Messenger = DestAddress.Substring(0, i);
        }
        else
        {
          throw new MCError((int)MCErrorE.IMERR_INVDESTINATION);
        }

        int j = i;
        while( (DestAddress[i] != '|') && (DestAddress[i] != '\0') ) {i++;};
        if(DestAddress[i] == '\0')
        {
          throw new MCError((int)MCErrorE.IMERR_INVDESTINATION);
        }

        URL = DestAddress.Substring(j, i - j);
        i++;
        j = i;
        while(DestAddress[i] != '\0') i++;
        if(i - j > 0)
        {
          QueueName = DestAddress.Substring(j, i - j);
        }
        else
        {
          throw new MCError((int)MCErrorE.IMERR_INVDESTINATION);
        }

        i = -1;
        // The last '|' inside the queue part splits a route prefix from the queue name, so with
        // "A|B|Q" RouteTo is "A|B" and DQueue is "Q".
        for(int ii = QueueName.Length - 1; ii >= 0; ii--)
        {
          if(QueueName[ii] == '|')
          {
            i = ii;
            break;
          }
        }

        if(i >= 0)
        {
          Info.RouteTo = QueueName.Substring(0, i);
          QueueName = QueueName.Remove(0, i + 1);
        }

        Info.DQueue = QueueName;

        uint ClientId, ConnId;
        ExtractConnID(ref Messenger, out ClientId, out ConnId);

        Info.ClientID = ClientId;
        Info.ConnID = ConnId;

        Info.DMessenger = Messenger;
        Info.URL = URL;
        Info.Transport = this;

        // The state must be imsDispatching before queueing, because PutMessageToOutgoing checks it
        // when deciding whether to start a connection.
        Info.State = MCMessageState.imsDispatching;

        PutMessageToOutgoing(Messenger, Info);
      }
      return true;
    }
    else
    {
      return false;
    }
  }

  /// <summary>
  /// Reports a failure only for messages that are still dispatching or waiting, were sent with
  /// IsSendMsg and are not intermediate: they are marked imsFailed, put in the complete queue, and
  /// the complete event and any reply flag are set. Other messages are not reported.
  /// </summary>
  protected internal virtual void DeliveryFailed(MCMessageInfo Info)
  {
    lock(FLinkCriticalSection)
    {
      if(FMessenger != null)
      {
        if((Info.State == MCMessageState.imsDispatching) || (Info.State == MCMessageState.imsWaiting))
        {
          if(Info.IsSendMsg && !Info.Intermed)
          {
            lock(FMessenger)
            {
              lock(FMessenger.CompleteQueue)
              {
                Info.State = MCMessageState.imsFailed;
                FMessenger.CompleteQueue.Add(Info);
                FMessenger.CompleteEvent.Set();
                if(Info.ReplyFlag != null)
                {
                  Info.ReplyFlag.Set();
                }
              }
              return;
            }
          }
        }
        Info = null;
      }
    }
  }

  /// <summary>
  /// Activation starts a listener only in P2P and server modes and waits until it is listening
  /// before returning, so MessengerPortBound is valid afterwards. Deactivation finalizes the
  /// listener, empties the thread pool and cancels all unassigned messages. Without a messenger
  /// nothing happens and false is returned.
  /// </summary>
  protected override bool DoSetActive()
  {
    if(FMessenger == null) return false;
    if(FActive)
    {
      if((TransportMode == MCInetTransportMode.stmP2P) || (TransportMode == MCInetTransportMode.stmServer))
      {
        FListenerJob = CreateListenerJob();

        FThreadPool.PostJob(FListenerJob);
        FListenerJob.WaitListening();
      }
    }
    else
    {
      if(FListenerJob != null)
      {
        FThreadPool.FinalizeJob(FListenerJob);
      }
      FListenerJob = null;
      FThreadPool.Clear();
      CleanOutgoingQueue();
    }
    return FActive;
  }

  protected override void CleanOutgoingQueue()
  {
    lock(this)
    {
      if(OutgoingQueue != null)
      {
        // Always cancels the head message with IMERR_DELIVERYFAILED; the loop ends only if
        // CancelMessageByID takes that message out of OutgoingQueue.
        while(OutgoingQueue.Count > 0)
        {
          this.CancelMessageByID(((MCMessageInfo)OutgoingQueue[0]).Message.MsgID, (int)MCErrorE.IMERR_DELIVERYFAILED);
        }
      }
    }
  }

  /// <summary>
  /// Picks the connection for a message in three steps. First, any entry whose ConnID equals the
  /// message's ConnID. Second, when the message has no client id, the first entry whose remote
  /// address (either form) matches by host and port. Otherwise, an incoming entry with the same
  /// client id, or an outgoing entry with the same client id and a matching address. Returns null
  /// when nothing matches.
  /// </summary>
  protected MCInetConnectionEntry FindEntry(string SocketName, MCMessageInfo Info)
  {
    int i = 0;
    MCInetConnectionEntry Entry = null;

    MCInetConnectionEntry Entry1;

    if(Info != null)
    {
      for(i = 0; i < this.FConnections.Count; i++)
      {
        Entry = (MCInetConnectionEntry)FConnections[i];
        if(Entry != null)
        {
          lock(Entry)
          {
            if(Entry.ConnID == Info.ConnID)
            {
              Entry1 = Entry;
              return Entry1;
            }
          }
        }
      }
    }


    if(Info.ClientID == 0)
    {
      for(i = 0; i < this.FConnections.Count; i++)
      {
        Entry = (MCInetConnectionEntry)FConnections[i];
        if(Entry != null)
        {
          lock(Entry)
          {
            if(
              CompareAddress(SocketName, Entry.RemoteAddress, false) ||
              CompareAddress(SocketName, Entry.RemoteSAddress, false)
              )
            {
              Entry1 = Entry;
              return Entry1;
            }
          }
        }
      }
    }
    else
    {

      //check if required entry corresponds to incoming messages entry
      for(i = 0; i < this.FConnections.Count; i++)
      {
        Entry = (MCInetConnectionEntry)FConnections[i];
        if(Entry != null)
        {
          lock(Entry)
          {
            // Incoming connections match on client id alone, because their remote address is the
            // peer's ephemeral endpoint rather than its messenger address.
            if(Entry.ProcessingJob.Transporter.Direction == MCSocketDir.isdIncoming)
            {
              if(Info.ClientID == Entry.ClientID)
              {
                Entry1 = Entry;
                return Entry1;
              }
            }
            else
            {
              if(Info.ClientID == Entry.ClientID)
              {
                if(
                  CompareAddress(SocketName, Entry.RemoteAddress, false) ||
                  CompareAddress(SocketName, Entry.RemoteSAddress, false)
                  )
                {
                  Entry1 = Entry;
                  return Entry1;
                }
              }
            }
          }
        }
      }
    }
    return null;
  }

  protected virtual System.Type GetSocketClass()
  {
    return typeof(MCStdSocket);
  }
  
  /// <summary>
  /// Sends a single byte, 1 when a message is waiting and 0 otherwise, to the loopback address at
  /// the job socket's own local port.
  /// </summary>
  protected void KickEntrySocket(MCInetConnectionEntry Entry, bool MessageFlag)
  {
    byte[] Bt = new byte[1];
    Bt[0] = MessageFlag ? (byte)1 : (byte)0;
    int n = 0;
    Entry.ProcessingJob.Socket.SendTo(Bt, 1, out n, "127.0.0.1", Entry.ProcessingJob.Socket.LocalPort);
  }

  /// <summary>
  /// A name containing a colon carries an address with port or ids, so it can be delivered
  /// immediately.
  /// </summary>
  protected bool IsImmediateDelivery(string SocketName)
  {
    return SocketName.IndexOf(":") != -1;
  }

  /// <summary>
  /// If a connection already serves this destination, the message takes that entry's ids, goes into
  /// the job queue by priority, and the job is notified. Otherwise it waits in OutgoingQueue. A
  /// connection is then started at once when the subclass needs a live connection, or, when it does
  /// not, only for an immediate-delivery address whose message is still dispatching.
  /// </summary>
  internal void PutMessageToOutgoing(string SocketName, MCMessageInfo Info)
  {
    MCInetConnectionEntry Entry = null;
    lock(this)
    {
      Entry = FindEntry(SocketName, Info);
      if(Entry != null)
      {
        lock(Entry)
        {
          Info.ConnID = Entry.ConnID;
          Info.ClientID = Entry.ClientID;
          lock(Entry.ProcessingJob.OutgoingQueue)
          {
            InsertInfoIntoQueueWithPriorities(Entry.ProcessingJob.OutgoingQueue, Info, false);
          }
          this.NotifyJob(Entry.ProcessingJob, true);
        }
        return;
      }

      InsertInfoIntoQueueWithPriorities(OutgoingQueue, Info, false);

      if(NeedLiveConnectionForDelivery() == false)
      {
        if(IsImmediateDelivery(SocketName) && (MCMessageState.imsDispatching == Info.State))
        {
          this.InitiateDelivery(null, null);
        }
      }
      else
      {
        this.InitiateDelivery(null, null);
      }
    }
  }

  /// <summary>
  /// Routes a processed message back for sending. When no live connection is needed, the client id
  /// parsed from DMessenger, as a decimal string, is used as the lookup name; otherwise DMessenger
  /// itself is used.
  /// </summary>
  protected internal override void MessageProcessed(MCMessageInfo Info)
  {
    string Messenger = null;

    if(NeedLiveConnectionForDelivery() == false)
    {
      UInt32 Id1 = 0, Id2 = 0;
      int port = 0;
      string strIP = null;
      
      MCInetTransportJob.ParseRemoteAddr(Info.DMessenger, out Id2, out Id1, out strIP, out port);
      Messenger = Id2.ToString();
    }
    else
    {
      Messenger = Info.DMessenger;
    }

    PutMessageToOutgoing(Messenger, Info);
  }

  internal abstract MCInetConnectionEntry CreateConnectionEntry();
  internal abstract MCInetTransportJob CreateTransportJob();

  internal abstract long getDeliveryInterval();
  internal abstract void NotifyJob(MCInetTransportJob Job, bool MessageFlag);
  protected abstract bool NeedLiveConnectionForDelivery();

  /// <summary>
  /// Opens one new client connection for the destination of the head of OutgoingQueue and moves
  /// every queued message with the same host and port onto it. With queue [A to "h:1", B to "k:2",
  /// C to "h:1"], A and C move to the new job and B stays. Nothing happens when the queue is empty
  /// or the mode is server. The caller is expected to hold lock(this), as PutMessageToOutgoing
  /// does.
  /// </summary>
  internal bool InitiateDelivery(MCInetTransportJob Job, MCInetConnectionEntry Entry)
  {
    MCSocket	ClientSocket;
    bool Result = false;
    MCMessageInfo Info;

    bool HasQueue = this.OutgoingQueue.Count > 0;
    bool IsClient = ( (TransportMode == MCInetTransportMode.stmP2P ) || 
      (TransportMode == MCInetTransportMode.stmClient ) );
    bool ReallyReconnect = true;

    if(HasQueue)
    {
      if(IsClient)
      {
        if(ReallyReconnect)
        {
          //create connection entry
          MCInetConnectionEntry NewEntry = null;
          MCInetTransportJob NewJob = null;
          try 
          {
            NewEntry = this.CreateConnectionEntry();
            NewJob = this.CreateTransportJob();

            // The entry is listed before the messages move so that FindEntry can route further
            // messages to it; the catch block removes it again on failure.
            FConnections.Add(NewEntry);

            Info = (MCMessageInfo)OutgoingQueue[0];
            string addr = Info.DMessenger;

            for(int i = 0; i < OutgoingQueue.Count; )
            {
              MCMessageInfo Info1 = (MCMessageInfo)(OutgoingQueue[i]);

              // Only host and port are compared, so messages for different client ids at the same
              // endpoint share the new connection.
              if(CompareAddress(Info1.DMessenger, addr, false))
              {
                Info1.ConnID = NewEntry.ConnID;
                Info1.ClientID = NewEntry.ClientID;
                lock(NewJob.OutgoingQueue)
                {
                  NewJob.OutgoingQueue.Add(Info1);
                }
                OutgoingQueue.Remove(Info1);
              }
              else
              {
                i++;
              }//if
            }//for

            ClientSocket = this.CreateClientSocket();            
            NewJob.Owner = this;
            NewJob.Initialize(ClientSocket, NewEntry);
            NewEntry.ProcessingJob = NewJob;
            NewEntry.RemoteAddress = Info.DMessenger;   //for client
            NewEntry.RemoteSAddress = Info.DMessenger;  //for client

            FThreadPool.PostJob(NewJob);
            Result = true;
          }
          catch(System.Exception)
          {
            // Rolls back: the entry is dropped and the moved messages are re-inserted into
            // OutgoingQueue by priority, so none are lost when socket or job creation throws.
            if(NewEntry != null)
            {
              FConnections.Remove(NewEntry);
            }
            if(NewJob != null)
            {
              lock(NewJob.OutgoingQueue)
              {
                for(int k = 0; k < NewJob.OutgoingQueue.Count; k++)
                {
                  InsertInfoIntoQueueWithPriorities(OutgoingQueue, (MCMessageInfo)NewJob.OutgoingQueue[k], false);
                }
                NewJob.OutgoingQueue.Clear();
              }
            }
            return false;
          }
        }
      }
    }

    // The result is true whether or not a connection was started; it is false only when creation
    // failed.
    Result = true;
    return Result;
  }

  /// <summary>
  /// Credentials are checked first. A rejected message gets IMERR_INVALID_CREDENTIALS and
  /// imsFailed, and a send-type message is then returned to its sender through MessageProcessed. An
  /// accepted message becomes imsWaiting, is inserted into the messenger's incoming queue by
  /// priority unless FIgnoreIncomingPriorities is set, and the incoming event is signalled.
  /// </summary>
  protected internal void MessageReceived(MCMessageInfo Info)
  {
    lock(FLinkCriticalSection)
    {
      if(FMessenger != null)
      {
        if(!FMessenger.ValidateCredentials(Info))
        {
          Info.MCError = (int)MCErrorE.IMERR_INVALID_CREDENTIALS;
          Info.State = MCMessageState.imsFailed;
          if(Info.IsSendMsg)
          {
            MessageProcessed(Info);
          }
          else
          {
            Info = null;
          }
        }
        else
        {
          Info.MCError = 0;
          Info.Transport = this;
          Info.State = MCMessageState.imsWaiting;

          lock(FMessenger)
          {
            lock(FMessenger.IncomingQueue)
            {
              InsertInfoIntoQueueWithPriorities(FMessenger.IncomingQueue, 
                Info, FIgnoreIncomingPriorities);
            }
            FMessenger.IncomingEvent.Set();
          }
          return;
        }
      }
      else
      {
        Info = null;
      }
    }
  }


  /// <summary>
  /// Adds a reply to the messenger's complete queue and wakes both the general completion waiter
  /// and any waiter for this message's reply flag. Without a messenger the reply is not queued.
  /// </summary>
  protected internal void ReplyReceived(MCMessageInfo Info)
  {
    lock(FLinkCriticalSection)
    {
      if(FMessenger != null)
      {
        lock(FMessenger.CompleteQueue)
        {
          FMessenger.CompleteQueue.Add(Info);
        }

        FMessenger.CompleteEvent.Set();

        if(Info.ReplyFlag != null)
        {
          Info.ReplyFlag.Set();
        }
        else
        {
          return;
        }
      }
      else
      {
        Info = null;
      }
    } 
  }

  /// <summary>
  /// Counts connections whose job socket was accepted from the listener; entries without a job are
  /// skipped.
  /// </summary>
  public int GetIncomingConnectionCount()
  {
    int Result = 0;

    MCInetConnectionEntry Entry;
    lock(this)
    {
      for(int i = 0; i < FConnections.Count; i++)
      {
        Entry = (MCInetConnectionEntry)FConnections[i];
        lock(Entry)
        {
          if(Entry.FProcessingJob != null)
          {
            if(Entry.FProcessingJob.Socket.Direction == MCSocketDir.isdIncoming)
            {
              Result++;
            }
          }
        }
      }
    }

    return Result;
  }

  /// <summary>
  /// Counts connections whose job socket was opened by this side; entries without a job are
  /// skipped.
  /// </summary>
  public int GetOutgoingConnectionCount()
  {
    int Result = 0;
    MCInetConnectionEntry Entry;
    lock(this)
    {
      for(int i = 0; i < FConnections.Count; i++)
      {
        Entry = (MCInetConnectionEntry)FConnections[i];
        lock(Entry)
        {
          if(Entry.FProcessingJob != null)
          {
            if(Entry.FProcessingJob.Socket.Direction == MCSocketDir.isdOutgoing)
            {
              Result++;
            }
          }
        }
      }
    }

    return Result;
  }

  public override string GetMessageSource(ref MCMessageInfo Info)
  {
    string Result = null;
    MCInetConnectionEntry entry = this.FindEntry(Info.DMessenger, Info);
    if(entry != null)
    {
      Result = entry.RemoteAddress;
    }
    else
    {
      Result = Info.SMessenger;
    }

    if(this.FName == "")
    {
      return this.DefaultTransportName + ":" + Result;
    }
    else
    {
      return this.FName + ":" + Result;
    }
  }

}

}

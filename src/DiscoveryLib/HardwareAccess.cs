/*
 * Opens a TCP connection to one field device, sends it a version request and reads the revision
 * from the reply. Connect tries up to three times and, on success, starts a background
 * ReceiveThread. That thread reads each incoming chunk, decodes a revision according to the device
 * type recorded at connect time, and signals a manual-reset event. GetVersion clears the reply
 * list, resets the event, sends the request for the device type, waits up to 10 s, then returns
 * what the thread stored. Dispose stops the thread and closes the socket; the expected order of
 * calls is Connect, then GetVersion, then Dispose.
 */
namespace DiscoveryLib
{
   using System;
   using System.Net.Sockets;
   using System.Net;
   using System.Text;
   using Misc.Exceptions;        // for DefaultExceptionHandler
   using Logging;                // for Log
   using Selmerix.Localization;   // for certain Msg types
   using System.Diagnostics;     // for Stopwatch
   using System.Collections.Generic;   // for List
   using M = Misc.Intellispec;   // for TracingFlags enum
   using ThreadHelper = Misc.Threads.ThreadHelper;

   /// <summary>
   /// The caller's thread and the receive thread share state: the version fields, the reply list
   /// and the wait event.
   /// </summary>
   public class HardwareAccess
   {
      #region Enums
      /// <summary>
      /// Selects the request GetVersion sends, how ReceiveThread decodes replies, and the name used
      /// in connection-failure messages. Other sends the same request as Gateway, but GetVersion
      /// returns an empty string for it.
      /// </summary>
      public enum DeviceAcessType
      {
         Tracker,
         Brinorel,
         Gateway,
         SIM,
         Other
      }

      #endregion
      #region Constants
      /// <summary>
      /// Each received chunk is at most one byte shorter than this, because ReceiveThread asks for
      /// Length - 1 bytes.
      /// </summary>
      private const int RECV_BUF_SIZE = 1024;
      /// <summary>
      /// Every device type is reached on this TCP port.
      /// </summary>
      private const int LIGHTING_PORT = 3828;
      private const int UDP_PORT = 3829;
      /// <summary>
      /// Used as the connect timeout in milliseconds for each attempt, and passed twice to
      /// ThreadHelper.ShutDownThread in Dispose.
      /// </summary>
      private const int _x_slew = 5000;  // {Camelcase<Justification="Testing Stuff">}
      private const int _current = 400;
      private const int _step = 1;
      private const int _limit = 240;
      #endregion Constants

      #region Fields

      /// <summary>
      /// Replaced by a new TcpClient after each failed connect attempt, and set to null by Dispose.
      /// </summary>
      private TcpClient _socketClient = new TcpClient();
      private System.IO.StreamWriter _streamWriter = null;
      private System.IO.StreamReader _streamReader = null;

      private Byte[] _recvBuffer = new Byte[RECV_BUF_SIZE];

      /// <summary>
      /// Set only by Connect and cleared by Dispose; GetVersion returns an empty string while it is
      /// false.
      /// </summary>
      private bool _connected = false;
      #endregion // Fields

      #region Properties

      #region Properties : Accessors - Gettors

      public bool Connected
      {
         get
         {
            return _connected;
         }
      }
      #endregion Properties : Accessors - Gettors

      #endregion // Properties

      #region Constructor & Destructor

      public HardwareAccess()
      {
      }

      #endregion // Constructor & Destructor

      #region Methods

      #region Methods : Connect, Disconnect
      /// <summary>
      /// Records the device type before checking the address, so GetVersion and ReceiveThread
      /// follow the type even when no connection is made. An address of 0, which FindIPAddress
      /// returns for an unknown MAC, makes Connect return at once with no log entry. Otherwise up
      /// to three attempts of 5000 ms each are made, so an unreachable device costs about 15 s.
      /// </summary>
      public void Connect(UInt32 ipAddress, DeviceAcessType deviceAccessType)
      {
         try
         {
            string deviceName = "";
            // The name is used only in the failure message below.
            switch (deviceAccessType)
            {
               case DeviceAcessType.Gateway :
                  deviceName = "Gateway";
            	   break;
               case DeviceAcessType.Brinorel :
                  deviceName = "Brinorel";
            	   break;
               case DeviceAcessType.SIM :
                  deviceName = "SIM";
            	   break;
               case DeviceAcessType.Tracker :
                  deviceName = "Tracker";
            	   break;
               default:
                  deviceName = "Other device";
            	   break;
            }

            _deviceAccessType = deviceAccessType;
            if (ipAddress == 0)
            {
               _connected = false;
               return;               
            }
            IPAddress serverIP = new IPAddress(ipAddress);
            _ipAddress = ipAddress;
            int timeOutMilliseconds = _x_slew;
            int count = 3;
            // count is tested before it is decremented, so the body runs at most three times and
            // stops early once connected.
            while (count-- > 0 && _connected == false)      // make sure do at least 1x
            {
               // Start async connection

               IAsyncResult result = _socketClient.BeginConnect(serverIP, LIGHTING_PORT, null, null);
               // WaitOne returns true once the attempt completes, whether it succeeded or failed.
               // The next check therefore also requires the socket to report Connected, so a
               // refused connection counts as a failure.
               _connected = result.AsyncWaitHandle.WaitOne(timeOutMilliseconds, true);

               if (_connected && !_socketClient.Connected)
                  _connected = false;


               // Check for success
               if (_connected)
                  _socketClient.EndConnect(result);
               else
               {
                  // A closed TcpClient cannot be reused, so a new one is created for the next
                  // attempt.
                  _socketClient.Close();
                  _socketClient = new TcpClient();
               }
            }

            // On failure the attempt is traced and logged through Log.writeException, and
            // _connected stays false. No exception reaches the caller, which has to check
            // Connected.
            if (!_connected)
            {
               _socketClient.Close();

               string msg = "Connection attempt to " + deviceName + " at " + serverIP.ToString() + " failed after " + timeOutMilliseconds.ToString() + " ms.";
               TraceLine_Forced(msg);

               SystemException ex = new SystemException(msg);
               Log.writeException(ex);         // this will also display the exception to the user
            }
            else
            {
               _socketClient.LingerState.LingerTime = 0;
               // NoDelay sends each short request immediately instead of waiting to coalesce it
               // with later data.
               _socketClient.NoDelay = true;
               // Both streams wrap the same network stream with ASCII encoding. AutoFlush makes
               // each Write reach the socket at once, which GetVersion needs before it starts
               // waiting.
               _streamWriter = new System.IO.StreamWriter(_socketClient.GetStream(), System.Text.Encoding.ASCII);
               _streamWriter.AutoFlush = true;
               _streamReader = new System.IO.StreamReader(_socketClient.GetStream(), System.Text.Encoding.ASCII);

               if (deviceAccessType == DeviceAcessType.Tracker)
               {
                                       // open UDP port for registration run logic on tracker
                  try
                  {
                     // Tracker-only command, sent before the receive thread starts. A failure here
                     // is only traced, and the connection is still used.
                     _streamWriter.Write("uDP_PORT" + (char)0x00 + (char)0x0d + (char)0x00 + (char)0x21 + (char)0xf1);
                     System.Threading.Thread.Sleep(50);
                  }
                  catch (Exception eu)
                  {
                     TraceLine_Forced("Exception opening UDP port: {0}, {1}", "", eu.Message);
                  }
               }

               // Started only after a successful connect. As a background thread, it does not keep
               // the process alive.
               _thread = new System.Threading.Thread(ReceiveThread);
               _thread.IsBackground = true;
               _thread.Start();
            }
         }

         catch (SystemException se)
         {
            // Errors during connect are logged, not rethrown, and _connected keeps whatever value
            // it had reached.
            Log.writeException(se);
         }
      }

      /// <summary>
      /// Sends the request for the stored device type and waits up to 10 s for ReceiveThread to
      /// signal. Whether the wait is signalled or times out, it then reads the stored value, which
      /// is 0 if nothing usable arrived. When not connected, or for Other, it returns an empty
      /// string and leaves version as passed in.
      /// </summary>
      public string GetVersion(ref UInt32 version)
      {
         if (!_connected)
            return String.Empty;

         string msg = "Versions";
         if (_deviceAccessType == DeviceAcessType.Tracker)
         {
            // Binary tracker request; ReceiveThread decodes the reply from fixed byte offsets.
            msg = "GETSTATS" + (char)0x00 + (char)0x0d + (char)0x00 + (char)0x0d + (char)0x00;

         }
         else if (_deviceAccessType == DeviceAcessType.Brinorel || _deviceAccessType == DeviceAcessType.SIM)
         {
            // Brinorel and SIM get the request text followed by 0012; gateways and Other get the
            // bare text.
            msg += "0012";
         }
         var len = msg.Length;
         int maxTimeMsec = 10000;

         // The reply list is cleared and the event reset before the request is written, so chunks
         // and signals from before this request do not count.
         _newDataFIFO.Clear();

         m_EventWaitHandle1.Reset();   // single thread required
         System.Threading.WaitHandle[] WaitEvents = { m_EventWaitHandle1 };

         _streamWriter.Write(msg);
         if (maxTimeMsec > 0)
         {
            // wait up a short period of time before giving up.
            int waitMS = 10000;
            System.Threading.WaitHandle.WaitAny(WaitEvents, waitMS);
            if (_deviceAccessType == DeviceAcessType.Tracker)
            {
               version = _trackerVersion;
               return String.Format("{0:X}", _trackerVersion);
            }
            else if (_deviceAccessType == DeviceAcessType.Brinorel)
            {
               version = _brinorelVersion;
               return String.Format("{0:X}", _brinorelVersion);
            }
            else if (_deviceAccessType == DeviceAcessType.SIM)
            {
               version = _SIM_Version;
               return String.Format("{0:X}", _SIM_Version);
            }
            else if (_deviceAccessType == DeviceAcessType.Gateway)
            {
               UInt32 gatewayVersion = 0;
               // Only the most recent chunk is parsed: five decimal digits at offset 22, used only
               // when the chunk is longer than 26 characters.
               string gatewayReply = _newDataFIFO.Count > 0 ? _newDataFIFO[_newDataFIFO.Count - 1] : String.Empty;
               if (gatewayReply.Length > 26 && UInt32.TryParse(gatewayReply.Substring(22, 5), out gatewayVersion))
               {
                  version = gatewayVersion;
                  // Example: the digits 08204 give 8204 = 0x200C, so upper is 0x20 and lower is
                  // 0x0C; version stays 0x200C and the returned text is 20.00C.
                  UInt32 upper = version / 256;
                  UInt32 lower = version % 256;
                  version = upper * 0x100 + lower;
                  return upper.ToString("X2") + "." + lower.ToString("X3");
               }
               else
               {
               // Reached when no usable gateway reply is available, either because the wait timed
               // out or because the chunk was short or not numeric; version keeps the value passed
               // in.
               TraceLine_Forced("Send: wait timeout");
               }

            }
         }
         return string.Empty;
      }

      /// <summary>
      /// Loops reading raw chunks until Dispose sets m_isDisposing, the peer closes the stream
      /// (Read returns 0), or a socket error other than Interrupted occurs. Each chunk is decoded
      /// under m_disposeLock, and the event is set after every chunk, whether or not it carried a
      /// revision.
      /// </summary>
      private void ReceiveThread()        // {MISRA14<Justification="Thread method must be void">}
      {
         try
         {
            System.Threading.Thread.CurrentThread.Name = "HardwareAccessReceiveThread";

            Byte[] recvBuffer = new Byte[RECV_BUF_SIZE];

            while (!m_isDisposing)
            {
               try
               {
                  // Blocks until data arrives or the socket is closed; Dispose closing the socket
                  // is what normally ends this read.
                  int readLength = _streamReader.BaseStream.Read(recvBuffer, 0, recvBuffer.Length - 1);
                  if (readLength == 0)
                     break;
                  lock (m_disposeLock)
                  {
                     string recv = System.Text.Encoding.ASCII.GetString(recvBuffer, 0, readLength);
                        // For trackers, the revision is bytes 15 and 16 of the buffer, low byte
                        // first, so 0x34 then 0x12 give 0x1234; every chunk overwrites the stored
                        // value.
                        if (_deviceAccessType == DeviceAcessType.Tracker)
                        {
                           // TRACKER_REVISION
                           _trackerVersion = recvBuffer[15] + 256u * recvBuffer[16];
                        }
                        else if (_deviceAccessType == DeviceAcessType.Brinorel)
                        {
                           // BRINOREL_REVISION
                           if (recv.Length > 26)
                           {
                              // Brinorel uses four decimal digits at offset 23 and SIM uses five
                              // at offset 22. A failed parse sets the field to 0, and a chunk of
                              // 26 characters or fewer leaves it unchanged.
                              UInt32.TryParse(recv.Substring(23, 4), out _brinorelVersion);
                           }
                        }
                        else if (_deviceAccessType == DeviceAcessType.SIM)
                        {
                           // SIM_REVISION
                           if (recv.Length > 26)
                           {
                              UInt32.TryParse(recv.Substring(22, 5), out _SIM_Version);
                           }
                        }
                        else
                        {
                           // Gateway and Other replies are kept whole for GetVersion, which reads
                           // only the last one.
                           _newDataFIFO.Add(recv);
                        }
                     
                     // Set inside the lock after each chunk, so GetVersion wakes on the first
                     // chunk after its request even if that chunk carried no revision.
                     m_EventWaitHandle1.Set();
                  }
               }
               catch (Exception ex)
               {
                                       // When we Dispose this class, we'll possibly get this type of exception.
                                       // Thrown exception is wrapped inside several levels of redundant exceptions specific
                                       // for IE.Read() and Main() levels.  
                                       // Test by testing the exception for an underlying SocketException, which we need to
                                       // handle for avoiding an exception, but no need to test the underlying SocketError code. 
                  SocketException socketEx = FindSocketException(ex);
                  // An exception with no SocketException anywhere in its chain goes on to the
                  // outer catch below.
                  if (socketEx == null)
                     throw;            // throw the original exception.

                                       // We get a InterruptedException or SocketException when we do a thread shutdown
                  if (socketEx.SocketErrorCode != SocketError.Interrupted)
                  {
                     // Interrupted errors skip this block and the loop re-checks m_isDisposing;
                     // any other socket error is logged as a warning and ends the thread.
                     TraceLine_Forced("@Unexpected socket exception code in FirmwareCode.ReceiveThread(): " + socketEx.SocketErrorCode);
                                       // We only handle Interrupted exception codes here, although others may also occur.  Rather than assert or throw
                                       // we'll just log it as a warning.
                     Log.writeIntWrn(Msg.L("@Unexpected socket exception code in FirmwareCode.ReceiveThread(): " + socketEx.SocketErrorCode));
                     break;
                  }
               }
            }            // ends "while(!m_isDisposing)"
         }
         catch (System.Threading.ThreadInterruptedException)
         {
            // expected when closing the app
         }
         catch (System.Threading.ThreadAbortException)
         {
            TraceLine_Forced("SocketReceiveThread ABORTED!");
         }
         catch (Exception ex)
         {
            // Other failures are traced, and DefaultExceptionHandler decides whether the exception
            // is rethrown on this background thread.
            TraceLine_Forced("SocketReceiveThread ERROR: " + ex.Message);
            if (DefaultExceptionHandler.Handle(ex))
                  throw;
         }
      }

      /// <summary>
      /// Walks the InnerException chain, at most 100 levels deep, and returns the first
      /// SocketException found, or null. Any error during the walk also gives null.
      /// </summary>
      private static SocketException FindSocketException(Exception ex)
      {
         try
         {
            // no reason to believe that we'd ever have more than a few levels of exceptions.
            int safeCount = 0;
            while (ex != null && (safeCount++ < 100))
            {
               SocketException sex = ex as System.Net.Sockets.SocketException;
               if (sex != null)
                  return sex;
               ex = ex.InnerException;
            }
         }
                                       // don't allow any new exceptions in here - since we need to test the exception (`ex`) we can only allow them to leak here.  
                                       // sure hope that this never happens!
         catch (Exception)
         { }
         return null;
      }
      public void Dispose()
      {
         // Sets the flag under the same lock ReceiveThread holds while decoding, so it is never
         // set partway through a chunk; the thread notices it at its next loop test.
         lock (m_disposeLock)
         {
            m_isDisposing = true;
         }


         System.Threading.Thread.Sleep(100);    // wait a little while to allow any pending SIM commands to get send (ConfirmedSend)

         // Only a connection that Connect completed is shut down and closed here. Closing the
         // socket unblocks the receive thread's pending Read.
         if (_socketClient != null && _connected)
         {
            if (_socketClient.Connected)
            {
               _socketClient.Client.Shutdown(SocketShutdown.Both);
               _socketClient.Client.Disconnect(false);
            }

            _socketClient.Close();
            _connected = false;
            _socketClient = null;
         }

         // The thread exists only after a successful Connect; ShutDownThread is given the thread
         // and the 5000 ms constant twice.
         if (_thread != null)
         {
            ThreadHelper.ShutDownThread(_thread, null, _x_slew, _x_slew, true);
         }
      }

      #endregion // Methods : Connect, Disconnect
      #endregion // Methods

      #region TraceLine Methods

      private void TraceLine(                  // {MISRA14<Justification="Conditional complation so might be seen as unused">}
         string fmt,
         params object[] args)
      {
         TraceLine(M.TracingFlags.TRACE_AUTO_FIRMWARE, fmt, args);
      }

      private void TraceLine_Forced(           // {MISRA14<Justification="Conditional complation so might be seen as unused">}
         string fmt,
         params object[] args)
      {
         TraceLine(M.TracingFlags.ForceViewing, fmt, args);
      }

                                       // ** most methods should call this one **
      private void TraceLine(
         M.TracingFlags flags,
         string fmt,
         params object[] args)
      {
         // ForceViewing skips the flag test; output is labelled "Hardware Access" rather than with
         // the class name.
         if (M.Tracing.FlagsSet(flags) || flags == M.TracingFlags.ForceViewing)
            M.DebugOut.TraceLine("Hardware Access", fmt, args);
      }

      #endregion // TraceLine Methods

      System.Diagnostics.Stopwatch _sw = new System.Diagnostics.Stopwatch();

      private System.Threading.Thread _thread = null;
      /// <summary>
      /// Filled by ReceiveThread with whole gateway and Other replies; cleared by GetVersion before
      /// each request.
      /// </summary>
      List<string> _newDataFIFO = new List<string>();
      private bool m_isDisposing = false;
      private readonly object m_disposeLock = new object();
      
      private DeviceAcessType _deviceAccessType = DeviceAcessType.Other;

      /// <summary>
      /// Manual reset: it stays set until GetVersion resets it, so a signal that arrives before
      /// WaitAny starts still releases the wait.
      /// </summary>
      private System.Threading.EventWaitHandle m_EventWaitHandle1 = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset);
      uint _ipAddress;
      /// <summary>
      /// Written by ReceiveThread and read by GetVersion; 0 until a matching reply is decoded.
      /// </summary>
      uint _trackerVersion;
      uint _brinorelVersion;
      uint _SIM_Version;
   }
}

/*
 * Discovers devices on the local network in two passes and appends them to the shared
 * DiscoveredDevices table. DiscoverAllPDN first sends a burst of binary PDN_MESSAGE requests to a
 * broadcast address from one UDP socket, while a background thread keeps an asynchronous receive
 * posted on a second socket bound to the same port; matching acknowledgements are overlaid as
 * DISCOVERY_RESPONSE and added once the request burst is over. It then broadcasts an SSDP
 * M-SEARCH, collects the LOCATION URL of each root device, takes MAC addresses from the `arp -a`
 * output, and fetches each device description to read its deviceType. Devices whose type matches
 * are appended as DeviceTypes.T4000 entries. In both passes the receive callback sets an
 * auto-reset event for each datagram it accepts, so the caller keeps waiting for as long as
 * answers keep arriving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Configuration;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Selmerix.Localization;
using GUIElementsLib;
using Logging;
using Misc.Network;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.File;

namespace DiscoveryLib
{
	/// <summary>
	/// This class implements SelmeRixNetDiscProtocol using UDP broadcast datagrams.
	///
	/// SelmeRixNetDiscProtocol defines the protocol used to discover IP addresses,
	/// names, MAC addresses, and T4k and Lancets ID.
	///
	/// Note that because the protocol is broadcast-based, all responses are unicast.
	/// </summary>
	public class PDN_Discovery :IDisposable
	{
		#region Declarations

		//Function Code Constants.      Comments summarize feature
		const int DISCOVERY = 1;
		/// <summary>
		/// A response must carry this msgType, together with MESSAGE_MAGIC_NUM_ACK and the current
		/// ackID, before PdnReceiveCallback accepts it.
		/// </summary>
		const int DISCOVERY_ACK = 2;

		/// <summary>
		/// All three sockets are created anew on every DiscoverAllPDN call and closed at the end of
		/// their pass. The UPnP socket both sends the M-SEARCH and receives the replies, so the
		/// replies come back to whatever local port the send used.
		/// </summary>
		Socket		_pdnBroadcastClient, _pdnReceiveClient, _upnpBiDirectionalClient;
		/// <summary>
		/// Holds the PDN receive thread during the first pass and the UPnP receive thread during
		/// the second; each thread is joined before the field is reused.
		/// </summary>
		Thread		_recvThread;
		// The address the discovery broadcasts to: the devices' subnet, or what
		// SELMERIX_DISCOVERY_ADDRESS names (a machine without that subnet points it at itself).
		static readonly IPAddress _broadcastAddress = IPAddress.Parse(
			System.Environment.GetEnvironmentVariable("SELMERIX_DISCOVERY_ADDRESS") ?? "172.21.255.255");

		/// <summary>
		/// Destination of every PDN discovery request: the broadcast address on the PDN port.
		/// </summary>
		IPEndPoint	_pdnRemoteBroadcastEndPoint
						=	new IPEndPoint(_broadcastAddress,
											PDN_BROADCAST_PORT);

		/// <summary>
		/// Bind point for the PDN receive socket: any local interface, on the same port the
		/// requests go to, so devices must answer on that port.
		/// </summary>
		IPEndPoint	_pdnRemoteReceiveEndPoint
						=	new IPEndPoint(IPAddress.Any,
											PDN_BROADCAST_PORT);

		/// <summary>
		/// The M-SEARCH goes to the broadcast address on the SSDP port, not to the multicast group
		/// named in its HOST header.
		/// </summary>
		IPEndPoint	_upnpBroadcastRemoteEndPoint
						=	new IPEndPoint(_broadcastAddress,
											UPNP_BROADCAST_PORT);

		/// <summary>
		/// Set only by PdnReceiveCallback, for each datagram that passes the header check. The
		/// drain loop in PdnDiscover and the wait loop in DiscoverAllPDN both consume it, so each
		/// of them ends after a quiet interval.
		/// </summary>
		AutoResetEvent	_pdnDataArrivedEvent	= new AutoResetEvent(false);
		/// <summary>
		/// Set by UPnpReceiveCallback for every datagram it receives, whatever its content, so any
		/// traffic on the socket extends the UPnP wait.
		/// </summary>
		AutoResetEvent	_upnpDataArrivedEvent	= new AutoResetEvent(false);

		/// <summary>
		/// One buffer serves both passes. Only one receive is outstanding at a time, and the passes
		/// run one after the other, so they never share it concurrently.
		/// </summary>
		byte[]		_recBuffer = new byte[1000];

		//To enable multiple simultaneous bursts, track current AckID.
		ushort		ackID;

		// These must be declared volatile as they affect the loop within the
		// receive thread
		volatile bool _receiveThreadDone;
		/// <summary>
		/// Set by PdnDiscover once the burst has gone out. Until then PdnReceiveCallback only
		/// signals matching acknowledgements and does not store them.
		/// </summary>
		volatile bool _stormOver;
		/// <summary>
		/// Checked by UPnpReceiveCallback and UPnpReceiveThread; setting it stops the chain of
		/// reposted UPnP receives.
		/// </summary>
		volatile bool _uPnpReceiveThreadDone;

		// UPnp device list
		private ArrayList _uPnpdeviceList;
		/// <summary>
		/// A synchronized wrapper over _uPnpdeviceList. The receive callback adds through the
		/// wrapper from a pool thread, and DiscoverAllPDN reads the plain list only after that
		/// pass's thread has been joined.
		/// </summary>
		private ArrayList _uPnpdeviceListSynced;

		/// <summary>
		/// IP strings already added during the current UPnP pass. This list is cleared at the start
		/// of each UPnpReceiveThread, so a device that answers several times is listed only once
		/// per pass.
		/// </summary>
		private List<string> _foundIpAdrs;

		//The broadcast packet.
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct PDN_MESSAGE						// Note these are *host* byte order
		{
			/// <summary>
			/// With Pack = 1 the four ushort fields form an 8-byte header. PdnDiscover copies that
			/// header onto the wire byte for byte, in the machine's own order.
			/// </summary>
			public ushort pdnMessageID;						// MESSAGE_MAGIC_NUM or ARTS by PDN.
			public ushort msgType;							// DISCOVERY or DISCOVERY_ACK
			/// <summary>
			/// Echoed by the device. PdnReceiveCallback compares it with the ackID field, so
			/// answers to requests from an earlier call are rejected.
			/// </summary>
			public ushort ackID;
			/// <summary>
			/// Always zero in the request built here, so the request is a header with no payload.
			/// </summary>
			public ushort length;
		};

		//And this is sent in response by the device hardware.
		//byteswapped
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct DISCOVERY_RESPONSE				// Note these are *host* byte order
		{
			/// <summary>
			/// The response starts with the same header, so the header can be checked on the first
			/// bytes before the whole structure is overlaid.
			/// </summary>
			public PDN_MESSAGE msg;
			/// <summary>
			/// Cast directly to DeviceTypes when the device is stored.
			/// </summary>
			public char deviceType;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
			public byte[] macAddress;
			public char isFallbackIP;						// currently not used by discovery responder
			/// <summary>
			/// Kept exactly as received. It goes unchanged into DeviceDescription.IPAddress, into
			/// the subnet mask test and into new IPAddress(long).
			/// </summary>
			public uint ipAddress;
			public uint subnetMask;							// not returned responder in discovery V1, but hopefully someday
			
			/// <summary>
			/// A fixed-size name field that may end in a NUL followed by leftover bytes, or in
			/// trailing padding.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
			public char[] name;

			/// <summary>
			/// Cuts the name at the first NUL and then trims trailing white space, so the chars
			/// "Hub  \0xy" give "Hub". A name with no NUL uses all 64 chars, and a null array gives
			/// "(null)".
			/// </summary>
			public Name GetName()
			{
				if (name == null)
					return (Name)"(null)";

				int len = name.Length;
				for (int i = 0; i < name.Length; ++i)
				{
					if (name[i] == 0)
					{
						len = i;
						break;
					}
				}

				string strWithPotentialGarbage = new string(name, 0, len);
				string trimmed = strWithPotentialGarbage.TrimEnd(null);
				return (Name)trimmed;
			}
		};

		// constants used in identifying pdn messages
		private const int MESSAGE_MAGIC_NUM			= 7819;
		private const int MESSAGE_MAGIC_NUM_ACK		= 7820;
		private const int PDN_BROADCAST_PORT		= 3827;
		private const int UPNP_BROADCAST_PORT		= 1900;

		// T4000 device types;
		//used to determine if the device found by PDN discovery is a Stellaris or T4000
		public class UPnpDeviceInfo
		{
			/// <summary>
			/// Empty at first. DiscoverAllPDN later fills it from the ARP table in upper-case,
			/// colon-separated form, and an entry that is still empty is never added as a device.
			/// </summary>
			public string MACAddressStr;
			/// <summary>
			/// The host part of the LOCATION URL, which is also the key used to look up the ARP
			/// table.
			/// </summary>
			public string IPAddressStr;
			/// <summary>
			/// Starts as "UnknownRoot" and becomes StellarisDevice when the description's
			/// deviceType contains "MDL-S2E".
			/// </summary>
			public string TypeName;
			/// <summary>
			/// The full, lower-cased LOCATION URL that GetUPnpDeviceType fetches.
			/// </summary>
			public string XmlDevicePageUrl;

			public UPnpDeviceInfo(string macStr, string ipStr,
								  string typeName, string XmlUrl)
			{
				MACAddressStr = macStr;
				IPAddressStr = ipStr;
				TypeName = typeName;
				XmlDevicePageUrl = XmlUrl;
			}
		}

		/// <summary>
		/// Marks UPnP entries that qualify to be added to DiscoveredDevices as DeviceTypes.T4000.
		/// </summary>
		private const string StellarisDevice = "Stellaris";

		private IAsyncResult _upnpReceiveState;
		private IAsyncResult _pdnState;

		/// <summary>
		/// One delegate field shared by both passes. Each receive thread first sets it to null so
		/// that its WaitFor method creates that pass's own callback; this only works because the
		/// passes never overlap.
		/// </summary>
		private AsyncCallback callBack;
		/// <summary>
		/// Makes Dispose(bool) run its body once, however many times it is called.
		/// </summary>
		private bool disposed;

		#endregion

		#region Discover devices

		//public constructor to build our list for UPnpDiscover
		public PDN_Discovery()
		{
			// The raw list and its synchronized wrapper refer to the same storage, so a Clear on
			// one empties both.
			_uPnpdeviceList = new ArrayList();
			_uPnpdeviceListSynced = ArrayList.Synchronized(_uPnpdeviceList);
			_foundIpAdrs = new List<string>();
		}

		/// <summary>
		/// This initiates a discovery process. When it returns, all devices that responded are known.
		/// </summary>
		/// <returns>Number of devices found.</returns>
		public int DiscoverAllPDN()
		{
			// Set up sockets for broadcast for both PDN and UPnP
			_pdnBroadcastClient = new Socket(AddressFamily.InterNetwork,
										  SocketType.Dgram,
										  ProtocolType.Udp);
			// Receiving uses its own socket, bound to the PDN port, while sends go out from an
			// unbound socket.
			_pdnReceiveClient = new Socket(AddressFamily.InterNetwork,
										  SocketType.Dgram,
										  ProtocolType.Udp);
			_upnpBiDirectionalClient = new Socket(AddressFamily.InterNetwork,
										  SocketType.Dgram,
										  ProtocolType.Udp);

			// reusing a port is typically prevented after binding to the port once,
			// until the socket is closed.  This option changes the behavior so calling
			// this DiscoverAllPDN function multiple times doesn't result in an address exception
			// coming from the new (attempted) Bind to a port.  Applies only to UDP datagram sockets.
			_pdnReceiveClient.SetSocketOption(SocketOptionLevel.Socket,
									   SocketOptionName.ReuseAddress, true);

			// Enable PDN to send subnet broadcast
			_pdnBroadcastClient.SetSocketOption(SocketOptionLevel.Socket,
										 SocketOptionName.Broadcast, true);

			// Broadcast for Upnp discovery
			_upnpBiDirectionalClient.SetSocketOption(SocketOptionLevel.Socket,
										  SocketOptionName.Broadcast, true);

			// Set on the UPnP socket as well, although that socket is never bound explicitly.
			_upnpBiDirectionalClient.SetSocketOption(SocketOptionLevel.Socket,
										  SocketOptionName.ReuseAddress, true);

			// Prepare for the response.
			_pdnReceiveClient.Bind(_pdnRemoteReceiveEndPoint);

			// Both stop flags must be cleared before the threads start, because a flag left set
			// from a previous call would end the new loop at once.
			_receiveThreadDone = false;
			_uPnpReceiveThreadDone = false;
			// Resetting Count makes both passes write into the static table from index 0,
			// overwriting whatever an earlier discovery left there.
			DiscoveredDevices.Count = 0;

			//Begin receipt of responses asynchronously.
			//Use a background thread wait loop on
			//receives until told to shut down.
			//
			_recvThread = new Thread(PdnReceiveThread);
			_recvThread.Name = "DeviceDiscovery.PdnReceiveThread";
			_recvThread.IsBackground = true;
			// After this thread starts, PdnDiscover runs its burst and the wait loop follows. The
			// first wait allows 2000 ms and each later one 1000 ms, and the loop ends at the first
			// interval with no accepted response. If answers come 50 ms and 400 ms after the last
			// request, two waits succeed and the third times out 1400 ms after the last request.
			_recvThread.Start();

			//Send discovery message; repeats specified number of times.
			// Default 32 times - should be enough to catch em all.
			// Tweak this and next line as necessary for flexibility.
			PdnDiscover();

			// Wait for responses. Normal case is that they show up in 100ms.
			for (int maxWait = 2000; _pdnDataArrivedEvent.WaitOne(maxWait); maxWait = 1000)
			{}

			// Tell the thread to go away.
			_receiveThreadDone = true;

			// Wait for the background thread to end
			_recvThread.Join();

			//Done with discovery socket.
			_pdnBroadcastClient.Close();

			// The receive thread has already closed this socket once it saw _receiveThreadDone.
			// That close completes the pending receive, whose callback sees the flag and only
			// closes the socket again.
			_pdnReceiveClient.Close();

			// Discovery done.  Dump the pdnReceive ring buffer (if run time tracing set)
			if (StormRecorder.IsRecording)
			{
				// A dump happens only while recording is on and the recorder asks for one. The ARP
				// cache is added only when the callback flagged an address outside the expected
				// subnet.
				if (StormRecorder.Instance().DumpRequired)
				{
					StormRecorder.Instance().DumpToFile();

					if (StormRecorder.Instance().ProblemFound)
					{
						// write the ARP cache to the file also
						try
						{
							if (!Directory.Exists(ProjectFileLocations.DiscoveryLogDirectory))
							{
								Directory.CreateDirectory(ProjectFileLocations.DiscoveryLogDirectory);
							}

							// Picks the next name in the "ARPCache##.txt" series in the log
							// directory, using the range arguments as given.
							string fn = NumberedFileName.FindNextInCycle(ProjectFileLocations.DiscoveryLogDirectory, "ARPCache##.txt", 0, 0, 99);
							fn = System.IO.Path.Combine(ProjectFileLocations.DiscoveryLogDirectory, fn);
							IPHelperAPI.ShowArpCache(fn);
						}
						catch (Exception ex)
						{
							// Failures while writing the ARP file go to DefaultExceptionHandler;
							// unless it asks for a rethrow, discovery continues.
							if (DefaultExceptionHandler.Handle(ex))
								throw;
						}
					}
				}

				// The recorder instance is released after every recorded run, whether or not
				// anything was dumped.
				StormRecorder.RemoveInstance();
			}

			// now do UPnp discovery.  This is how we can discern T4000s from Lancet2s - previously we could only
			// tell T4k vs non-T4k.
			_uPnpdeviceList.Clear();

			// Use a background thread wait loop on
			// receives until told to shut down.
			//
			_recvThread = new Thread(UPnpReceiveThread);
			_recvThread.Name = "DeviceDiscovery.UPnpReceiveThread";
			_recvThread.IsBackground = true;
			// The UPnP pass reuses the thread field and the same wait pattern as the PDN pass.
			_recvThread.Start();

			// A single M-SEARCH goes out, and the wait loop that follows runs until 1000 ms pass
			// with no datagram on the UPnP socket.
			UPnpDiscover();

			// Wait for responses.
			for (int maxWait = 2000; _upnpDataArrivedEvent.WaitOne(maxWait); maxWait = 1000)
			{ }

			// Tell the thread to go away.
			_uPnpReceiveThreadDone = true;

			// Wait for the background thread to end
			_recvThread.Join();

			//Done with discovery socket.
			_upnpBiDirectionalClient.Close();

			// now get the MAC addresses from the OS cache using the ARP command
			var macIpHashtable = new Hashtable();
			// Takes IP-to-MAC pairs from the operating system's ARP cache. A device that answered
			// over UPnP but has no ARP entry keeps an empty MAC.
			macIpHashtable = GetMacIpPairsFromArpCommand();

			// load the found MAC addresses as strings into the _uPnpdeviceList
			foreach (UPnpDeviceInfo upd in _uPnpdeviceList)
			{
				// The lookup is an exact string match, so the host text taken from the LOCATION
				// URL must have the same form as the IP text printed by arp.
				if (macIpHashtable.Contains(upd.IPAddressStr))
				{
					upd.MACAddressStr = (string) macIpHashtable[upd.IPAddressStr];
				}
			}

			// get the device type (UPnP) from all devices that had something
			foreach (UPnpDeviceInfo upd in _uPnpdeviceList)
			{
				// Makes one HTTP request per listed device, each with a 10-second timeout. It
				// returns an empty string on any failure, and that never contains the marker.
				string dType = GetUPnpDeviceType(upd.XmlDevicePageUrl);
				if (dType.Contains("MDL-S2E"))
				{
					upd.TypeName = StellarisDevice;
				}
			}

			// Now we've got our low level device list.  Search for T4000's in it...
			foreach (UPnpDeviceInfo upd in _uPnpdeviceList)
			{
				// Filled by CheckForNagleLockout and used here only in the trace output.
				int controlNumber = 0;
				// The dotted string has its octets reversed, then goes through
				// IPHelperAPI.ConvertIPAddress and NetworkToHostOrder. The resulting uint is both
				// stored as the device IP and passed to CheckForNagleLockout.
				uint ip =
					(uint)
					IPAddress.NetworkToHostOrder((int) IPHelperAPI.ConvertIPAddress(
						IPAddress.Parse(TallelixShuffle(upd.IPAddressStr))));

                //check for nagleLockouts
                CheckForNagleLockout(ip, out controlNumber);

				// CheckForNagleLockout has already run for every UPnP entry, matching or not,
				// polling up to ten times each. Only entries with the StellarisDevice type and a
				// non-empty MAC are added.
				if (upd.TypeName == StellarisDevice 
										&& upd.MACAddressStr != "") // extra protection for T4k with mac = "000000000000" !!!
				{
					// The entry at index Count is filled in, and Count is incremented afterwards,
					// so these entries follow the ones from the PDN pass.
					DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = DeviceTypes.T4000;
					DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Msg.F("`T4000");
					DiscoveredDevices.Devices[DiscoveredDevices.Count].IPAddress = ip;
					TraceLine(" Found T4k @ {0}; controlNumber = {1}", upd.IPAddressStr, controlNumber);

					//converting a string MAC address to MACAddress structure for T4000's
					byte[] x = MacStrToByteArray(upd.MACAddressStr);
					// MacStrToByteArray always returns exactly six bytes, matching the MAC address
					// length.
					for (int i = 0; i < 6; i++)
					{
						DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[i] = x[i];
					}
                    // ServerIndex is set to -1 here just as in the PDN pass.
                    DiscoveredDevices.Devices[DiscoveredDevices.Count].ServerIndex
						= -1;
					
					DiscoveredDevices.Count++;
				}
			}

			// The count covers both passes: PDN responses first, then the UPnP matches.
			return DiscoveredDevices.Count;
		}

	    /// <summary>
	    /// Builds a path of the form "a.b.c.d\header.html" from the address and hands it to
	    /// WebForm. It then polls CheckForForArtsUpdates up to ten times, 50 ms apart, and stops at
	    /// the first true. It returns false when all tries fail or an exception is swallowed, and
	    /// controlNumber holds the last value reported.
	    /// </summary>
	    private  bool CheckForNagleLockout(uint IpAddress, out int controlNumber)
	    {
	        bool retVal = false;
	        int conNumber = 0;
	        try
	        {
	            var wef = new WebForm();
                var ipEndPoint = new IPEndPoint(IpAddress, 80);

                //the string is a valid web page
                string addr = string.Format("{0}\\header.html", ipEndPoint);
                addr = addr.Replace(":80", "");
                TraceLine("CheckForNagleLockout Address = {0}", addr);
                wef.Address(addr);
                int tries = 0;
                while (!retVal && tries < 10)
                {
                    tries++;
                    // DoEvents pumps pending window messages on the calling thread before each
                    // check.
                    Application.DoEvents();
                    Thread.Sleep(50);
                    retVal = wef.CheckForForArtsUpdates(out conNumber);
                    TraceLine("CheckForNagleLockout OK = {0}, Try = {1}; controlNumber = {2}", retVal, tries, conNumber);
                }
            }
            catch (Exception ex)
            {
                // An exception is rethrown only when DefaultExceptionHandler asks for it;
                // otherwise the method returns whatever the polling had reached.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }

	        // The out value is assigned after the try block, so it is set even when an exception
	        // was swallowed.
	        controlNumber = conNumber;
            return retVal;
	    }

        private string TallelixShuffle(string ipAddress)
        {
            string retAddress = ipAddress;
            var quads = ipAddress.Split('.');
            if (quads.Count() == 4)
            {
                retAddress = string.Format("{0}.{1}.{2}.{3}", quads[3], quads[2], quads[1], quads[0]);
            }

            return retAddress;
        }

		/// <summary>
		/// This sends out the requests
		/// </summary>
		unsafe private void PdnDiscover()
		{
			//Build the header.
			//sizeof(PDN_MESSAGE) is the same on both .NET and on WinRTE.
            //<SC.14.D.4.4>
            var PDNdiscovery = new PDN_MESSAGE();
            PDNdiscovery.pdnMessageID = MESSAGE_MAGIC_NUM;			// constants defined in this namespace
            PDNdiscovery.msgType = DISCOVERY;
            // ackID advances once per call and wraps from 65535 to 0. Every request in the burst
            // and the final request carry the same value, so only answers to this call's requests
            // pass the check in PdnReceiveCallback.
            PDNdiscovery.ackID = ackID = unchecked(++ackID);
            PDNdiscovery.length = 0;
			
            //I did not find a simpler way.

            var sz = Marshal.SizeOf(PDNdiscovery);
            var arr = new byte[sz];
            // The struct is a local made only of ushort fields, so its address can be taken
            // directly. Marshal.Copy then copies its Marshal.SizeOf bytes, which are its in-memory
            // layout.
            var ptr = new IntPtr(&PDNdiscovery);
            Marshal.Copy(ptr, arr, 0, sz);

			// Clear the discovery response buffer.
			Array.Clear(_recBuffer, 0, _recBuffer.Length);

			//Broadcasts are non-guaranteed delivery, so make pretty large
			//number sent.
			for (int q = 0; q < 32; ++q)
			{
				// Each of the 32 sends is followed by sleeps of 5 ms and 100 ms, so a full burst
				// takes about 32 × 105 = 3360 ms before the drain loop starts.
				try
				{
					_pdnBroadcastClient.SendTo(arr, _pdnRemoteBroadcastEndPoint);
					Thread.Sleep(5);
				}
				catch (Exception )
					// UsedArraysize can be zero in corners cases like when the broadcast IP was not found.
					// We don't want to throw an error because in many cases (usually upon network startup
					// where we use auto discovery to tell us what our IP should be).
					// If the broadcast address was not found we can safely exit the loop.
				{
					// The first failing send ends the burst early. The rest of the sequence,
					// including the final send, still runs.
					break;
				}
				// Unclear if there needs to be a delay between sends.
				Thread.Sleep(100);
			}

			// This loop watches the wait event until it is expired
			// While this event is delayed receive can be filling the buffer
			// Call now says we've waited long enough for response packets
			while (_pdnDataArrivedEvent.WaitOne(100))
			{
			}

			// Mark that the discovery is complete
			_stormOver = true;

			// Send one more request; its responses are now saved.
			try
			{
				// The drain loop above has already waited for 100 ms without an accepted response.
				// With _stormOver now set, every matching acknowledgement from here on is stored,
				// whichever request it answers. A failure on this send is ignored.
				_pdnBroadcastClient.SendTo(arr, _pdnRemoteBroadcastEndPoint);
			}
			catch (Exception )
			{
			}
		}

		/// <summary>
		///  Sends out a broadcast message on a UDP port
		///  to get all UPnP rootDevices  given the M-SEARCH and broadcast IP<Port, gets all * rootDevices.
		/// </summary>
		private void UPnpDiscover()
		{
			// The Upnp subnet device discovery message. *rootdevice responder includes both T4k and Lancet2
			string upnpDiscoveryMessage = "M-SEARCH * HTTP/1.1\r" +
							"\nHOST: 239.255.255.250:1900\r" +
							"\nST:upnp:rootdevice\r" +
							"\nMAN:\"ssdp:discover\"\r" +
							"\nMX:3\r\n\r\n";

			// SSDP messages are plain ASCII text. MX:3 lets responders delay their answer by up to
			// 3 seconds.
			byte[] upnpDiscBytes =
				Encoding.ASCII.GetBytes(upnpDiscoveryMessage);

			// The M-SEARCH is sent once and never repeated, and a send failure is ignored, so the
			// UPnP pass then just waits out its timeout.
			try
			{
				//Use the same socket just created for receive for upnp discovery broadcast
				_upnpBiDirectionalClient.SendTo(upnpDiscBytes,
										 _upnpBroadcastRemoteEndPoint);
			}
			catch (Exception )
			{
			}
		}

		/// <summary>
		/// This is the receive thread. All it does
		/// is wait for packets to come in until the receiveThreadDone
		/// flag is set.
		/// </summary>
		private void PdnReceiveThread()
		{
			try
			{
				// Clearing the shared delegate makes WaitForPdnReceiveData bind PdnReceiveCallback
				// rather than the UPnP callback left from a previous call.
				callBack = null;

				// This is an endless loop. If
				// we get data, we'll right back and wait for more.
				// We terminate on a flag set by the main thread.
				WaitForPdnReceiveData();

				// Here is the thread exit code. We just spin until the receiveThreadDone flag is set.
				while (!_receiveThreadDone)
				{
					// The thread only idles here. Receiving happens through the callback, which
					// posts the next receive itself.
					Thread.Sleep(100);
				}
				// Closing the socket completes the outstanding receive, and its callback then sees
				// the flag set.
				_pdnReceiveClient.Close();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		/// <summary>
		/// This function starts the actual wait for receive data. We actually start this twice per receipt so that both
		/// are available. One could be getting serviced while we're in the the callback handling the other one.
		/// </summary>
		private void WaitForPdnReceiveData()
		{
			// The callback is created lazily, only on the first post after the thread has reset
			// the field.
			if (callBack == null)
			{
				callBack = new AsyncCallback(PdnReceiveCallback);
			}

			try
			{
				// The buffer is cleared before every receive, so bytes from an earlier datagram
				// never remain past the end of the next one.
				Array.Clear(_recBuffer, 0, _recBuffer.Length);
				// If this throws, for example because the socket is already closed, the exception
				// is traced and no receive is posted again, which ends receiving for this pass.
				_pdnState = _pdnReceiveClient.BeginReceive(_recBuffer, 0, _recBuffer.Length, SocketFlags.None, callBack, null);
			}
			catch (Exception ex)
			{
				TraceLine_Forced("WaitForPdnReceiveData exception: " + ex.Message + ", callBack = " +
					(callBack == null ? "null" : "not null"));
			}
		}

		/// <summary>
		/// This is the callback to receive asynchronously.
		/// </summary>
		/// <param name="ar"></param>
		private void PdnReceiveCallback(IAsyncResult ar)
		{
			//got data
			int recBytes = 0; 

			// Once the stop flag is set, the callback skips EndReceive and only closes the socket.
			if (!_receiveThreadDone)
			{
				recBytes = _pdnReceiveClient.EndReceive(ar);


				// Get only the bytes that were actually received.
				byte[] data = new byte[recBytes];
				// Only the received bytes are copied out, so later checks and overlays see the
				// real datagram length.
				for (int i = 0; i < recBytes; ++i)
				{
					data[i] = _recBuffer[i];
				}

				// Record this data, if run time tracing set
				if (StormRecorder.IsRecording)
				{
					// Every datagram is recorded, accepted or not.
					StormRecorder.Instance().Record(data);
				}

				// if the pdn receive tracing is enabled, log the received bytes
				if (Tracing.FlagsSet(TracingFlags.PdnReceiveThread))
				{
					string dumpHex = "";
					string dumpASCII = "";
					for (int i = 0; i < recBytes; ++i)
					{
						// Each byte becomes " XX" in the hex column, and its own character or "."
						// in the text column. For example, 0x41 gives " 41" and "A", and 0x0A
						// gives " 0A" and ".".
						dumpHex += " " + data[i].ToString("X2");
						dumpASCII += (0x20 <= data[i] && data[i] <= 0x7E) ? Encoding.ASCII.GetString(data, i, 1) : ".";		// between space and '~'
					}
					TraceLine("PdnReceiveCallback received {0,3} bytes:{1} = \"{2}\"", recBytes, dumpHex, dumpASCII);
				}

				// check the received PDN_MESSAGE structure is for us (proper ID and response from
				// sent message with matching ID
				bool isOurResponse = false;
				// A datagram shorter than the 8-byte header is never overlaid, so it is neither
				// signalled nor stored.
				if (data.Length >= Marshal.SizeOf(typeof (PDN_MESSAGE)))
				{
					var response =
						(PDN_MESSAGE) RawDataToObject(ref data, typeof (PDN_MESSAGE));

					// All three fields must match; a device answering an older request with a
					// different ackID is ignored.
					isOurResponse = response.pdnMessageID == MESSAGE_MAGIC_NUM_ACK
						&& response.ackID == ackID
						&& response.msgType == DISCOVERY_ACK;
				}

				// Only datagrams that pass the header check set _pdnDataArrivedEvent, so other
				// traffic on the port does not prolong the waits. A new receive is posted for
				// every datagram either way.
				if (isOurResponse)
				{
					//We don't save out responses until the storm is over.
					if (_stormOver && data.Length >= Marshal.SizeOf(typeof (DISCOVERY_RESPONSE)))
					{
						var dr =
							(DISCOVERY_RESPONSE)
							RawDataToObject(ref data,
											typeof (DISCOVERY_RESPONSE));

						// If this device hasn't already been marked as found, save it.
						if (DeviceNotInList(dr))
						{
							SaveDiscoveredDevice(dr);

							DeviceDescription dd = DiscoveredDevices.Devices[DiscoveredDevices.Count];
							// The raw character goes straight into the DeviceTypes cast; no range
							// check is made.
							dd.DeviceType = (DeviceTypes)dr.deviceType;
							if (Tracing.FlagsSet(TracingFlags.DiscoveryDetail))
							{
								TraceLine("dd.DeviceType = " + dd.DeviceType);
							}
							dd.MACAddress.Copy(dr.macAddress);
							dd.IPAddress = dr.ipAddress;
							// The trimmed name from GetName is formatted into the Hardware_R0_
							// message.
							dd.Name = Msg.F(Str.Hardware_R0_.Dflt, dr.GetName());
							dd.ServerIndex = -1; // Invalidate this too
							DiscoveredDevices.Count++;
							//Flag any device outside the 172.21.0.0 subnet (0x15AC = 172.21 in network order)
							bool invalidIp = (dd.IPAddress != 0 && (dd.IPAddress & 0xFFFF) != 0x15AC);
                            // A zero address is exempt from the subnet test, so it is neither
                            // flagged as a problem nor logged.
                            if (StormRecorder.IsRecording)
							{
								StormRecorder.Instance().Record(dd);
								if (invalidIp)
								{
									StormRecorder.Instance().ProblemFound = true;
								}
							}
							if (invalidIp)
							{
								// Forced tracing writes this line even when discovery tracing is
								// off, and a warning goes to the log as well.
								TraceLine_Forced("PdnReceiveCallback saw invalid IP {0} for MAC {1}", new IPAddress(dd.IPAddress), dd.MACAddress);

								Log.writeIntWrn(Msg.L("@PdnReceiveCallback saw invalid IP {0} for MAC {1}", new IPAddress(dd.IPAddress), dd.MACAddress));
							}

							if (Tracing.FlagsSet(TracingFlags.PdnReceiveThread))
							{
								// The number printed is the count after the increment, so the
								// first device is shown as 1.
								TraceLine("PdnReceiveCallback added new device {0}:    {1}    {2,-15}   \"{3}\"", DiscoveredDevices.Count, dd.MACAddress.MACToString(), new IPAddress(dd.IPAddress), dd);
							}
						}
					}

					//Indicate to main function that we've received something.
					_pdnDataArrivedEvent.Set();
				}

				// everything is OK reset to receive again
				WaitForPdnReceiveData();
			}
			else
			{
				// This branch runs once, when the socket close completes the last posted receive.
				_pdnReceiveClient.Close();
			}
		}

		/// <summary>
		/// Placeholder for persisting a discovered device; currently does nothing.
		/// </summary>
		/// <param name="dr"></param>
		private void SaveDiscoveredDevice(DISCOVERY_RESPONSE dr)
		{
		}

		/// <summary>
		/// Turns the given byte into its two-digit hex string representation.
		/// </summary>
		/// <param name="b"></param>
		/// <returns></returns>
		private static string TwoDigitHex(byte b)
		{
			// Always two upper-case digits, so 0x0A gives "0A".
			return string.Format("{0:X2}", b);
		}

		/// <summary>
		/// Converts a uint into a string IP. The lowest value byte
		/// is the high order byte. That is for 172.21.8.211 the passed
		/// uint is 211.8.21.172 which would return string 172.21.8.211.
		/// </summary>
		/// <param name="ip"></param>
		/// <returns></returns>
		private static string uintToIP(uint ip)
		{
			string k = "";

			// evaluate each byte and convert each value to its string
			uint i4 = (ip & 0xff000000) / 0x1000000;
			uint i3 = (ip & 0x00ff0000) / 0x10000;
			uint i2 = (ip & 0x0000ff00) / 0x100;
			uint i1 = (ip & 0x000000ff) / 1;

			// create the string in reverse
			k = string.Format("{0}.{1}.{2}.{3}", i1.ToString(), i2.ToString(), i3.ToString(), i4.ToString());
			return k;
		}

		/// <summary>
		/// This is the receive thread for UPnp. All it does
		/// is wait for packets to come in until the receiveThreadDone
		/// flag is set.
		/// </summary>
		private void UPnpReceiveThread()
		{
			try
			{
				// Clearing the list here, on the receive thread, gives each pass a fresh duplicate
				// check before any reply is handled.
				_foundIpAdrs.Clear();

				// Resetting the shared delegate makes WaitForUPnpReceiveData bind
				// UPnpReceiveCallback instead of the PDN callback left from the first pass.
				callBack = null;

				// This is an endless loop. If
				// we get data, we'll right back and wait for more.
				// We terminate on a flag set by the main thread.
				WaitForUPnpReceiveData();

				// Here is the thread exit code. We just spin until the receiveThreadDone flag is set.
				while (!_uPnpReceiveThreadDone)
				{
					Thread.Sleep(100);
				}
				// Closing the socket completes the outstanding receive, and UPnpReceiveCallback
				// then takes its stop branch.
				_upnpBiDirectionalClient.Close();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		/// <summary>
		/// This function starts the actual wait for receive data. We actually start this twice per receipt so that both
		/// are available. One could be getting serviced while we're in the the callback handling the other one.
		/// </summary>
		private void WaitForUPnpReceiveData()
		{
			if (callBack == null)
			{
				callBack = new AsyncCallback(UPnpReceiveCallback);
			}

			try
			{
				// Unlike the PDN path, the buffer is not cleared before posting.
				_upnpReceiveState = _upnpBiDirectionalClient.BeginReceive(_recBuffer, 0, _recBuffer.Length, SocketFlags.None, callBack, null);
			}
			catch (Exception ex)
			{
				// A failure here is traced only when Discovery tracing is on, unlike the forced
				// trace on the PDN path.
				TraceLine("WaitForUPnpReceiveData exception: " + ex.Message + ", callBack = " +
					(callBack == null ? "null" : "not null"));
			}
		}

		/// <summary>
		/// This is the callback to receive asynchronously. 
		/// </summary>
		/// <param name="ar"></param>
		private void UPnpReceiveCallback(IAsyncResult ar)
		{
			//got data
			int recBytes = 0;
            // The stop flag is checked before EndReceive, just as in the PDN callback.
            if (!_uPnpReceiveThreadDone)
			{
				// the rootDevices response message includes the XML device page
				recBytes = _upnpBiDirectionalClient.EndReceive(ar);

				//Get only the bytes that were actually received.
				var data = new byte[recBytes + 1];
				data = _recBuffer;

				// Lower-casing makes the header matching below case-insensitive, but it also
				// lower-cases the stored URL.
				string upnpResp = Encoding.ASCII.GetString(data, 0, data.Length).ToLower();
				// Only replies advertising a root device count. Text containing "m-search", such
				// as an echoed request or another host's search, is skipped.
				if (upnpResp.Contains("upnp:rootdevice") && !upnpResp.Contains("m-search"))
				{
					upnpResp = upnpResp.Substring(upnpResp.ToLower().IndexOf("location:") + 9);
					upnpResp = upnpResp.Substring(0, upnpResp.IndexOf("\r")).Trim(); // the trim gets rid of the spaces
					string ipStr = upnpResp.Replace("http://", "");
					// The host ends at the first ':' or '/'; a URL with neither keeps the whole
					// text.
					int hostEnd = ipStr.IndexOfAny(new[] { ':', '/' });
					if (hostEnd >= 0)
					{
						ipStr = ipStr.Substring(0, hostEnd);
					}

					if (!_foundIpAdrs.Contains(ipStr))
					{
						// New entries start with an empty MAC and the type "UnknownRoot".
						// DiscoverAllPDN fills in both after the thread has been joined.
						_uPnpdeviceListSynced.Add(new UPnpDeviceInfo("", ipStr, "UnknownRoot", upnpResp));
						_foundIpAdrs.Add(ipStr);
					}
				}
				
				//Indicate to main function that we've received something.
				_upnpDataArrivedEvent.Set();

				// everything is OK reset to receive again
				WaitForUPnpReceiveData();
			}
			else
			{
				// Reached once, when the socket close completes the last posted receive.
				_upnpBiDirectionalClient.Close();
			}
		}

        private Hashtable GetMacIpPairsFromArpCommand()
        {
            string strLine = string.Empty;
            var macIpHashtable = new Hashtable();
            try
            {
                var arpStartInfo = new ProcessStartInfo();
                Process arpProcess = new Process();
                arpStartInfo.FileName = "arp";
                arpStartInfo.RedirectStandardInput = false;
                arpStartInfo.RedirectStandardOutput = true;
                arpStartInfo.Arguments = "-a ";
                arpStartInfo.UseShellExecute = false;

                //open arp in a process....
                arpProcess = Process.Start(arpStartInfo);
                do
                {
                    // A null line means the output is finished, and it ends the loop.
                    strLine = arpProcess.StandardOutput.ReadLine(); //read lines out of the arp output until you find the string "172.21."

                    //if we found the arp entry for a 172 address, pick of the IP address and mac address from the string
                    if ((strLine != null) && (strLine.Contains("172.21.") && !strLine.Contains("Interface"))) //if it's a valid address
                    {
                        strLine = strLine.Trim();
                        // The IP is the text before the first space of the trimmed line.
                        string ipPart = strLine.Substring(0, strLine.IndexOf(" "));
                        // The MAC is the 17 characters starting two before the first dash, which
                        // is six dash-separated pairs.
                        string macPart = strLine.Substring((strLine.IndexOf("-")) - 2, 17);  //17 is length of valid mac address which has 5 dashes in itself
                        macPart = macPart.Replace("-", ":");
                        macPart = macPart.ToUpper();
                        // Hashtable.Add throws on a duplicate IP, and any parse failure also lands
                        // in the catch. The pairs read so far are still returned, but the rest of
                        // the output is skipped.
                        macIpHashtable.Add(ipPart, macPart);    //add this pair to the MAC/IP pair list.
                    }
                } while (strLine != null);  //exit if there are no more lines.
                arpProcess.WaitForExit();
            }
            catch (Exception ex)
            {
                TraceLine_Forced("GetMacIpPairsFromArpCommand exception: " + ex.Message);
            }

            return macIpHashtable;
        }

		/// <summary>
		/// Retrieves the T4000 device type out of the xml data (device type of 'Stellaris' - 'ATT-T4KVS2KF-ER' for T4000hub).
		/// </summary>
		/// <param name="resp"></param>
		/// <returns></returns>
		private static string GetUPnpDeviceType(string resp)
		{
			// Returns an empty string on any failure, including a document that has no deviceType
			// node.
			string retVal = "";

			try
			{
				// Flips the header-parsing setting before every fetch; its result is not checked.
				SetAllowUnsafeHeaderParsing();
                var xmlDoc = new XmlDocument();
                // With no resolver, loading the document does not fetch any external resources it
                // refers to.
                xmlDoc.XmlResolver = null;
			    WebRequest wreq = WebRequest.Create(resp);
			    wreq.Timeout = 10000;
			    Stream respStr = wreq.GetResponse().GetResponseStream();
			    xmlDoc.Load(respStr);

			    var mgr = new XmlNamespaceManager(xmlDoc.NameTable);
			    // The description uses the UPnP device namespace as its default, so the XPath
			    // needs a prefix bound to that namespace to match anything.
			    mgr.AddNamespace("tns", @"urn:schemas-upnp-org:device-1-0");

			    // match the Xpath telling us where in the XML document the manufacturer string is
				XmlNode devNode = xmlDoc.SelectSingleNode("//tns:device/tns:deviceType/text()", mgr);
				// The value is the text of the first deviceType found under any device element.
				retVal = devNode.Value;
			}
			catch (Exception ex)
			{
				TraceLine_Forced(string.Format(" GetUPnpDeviceType error = {0}", ex.Message));
			}

			return retVal;
		}

		/// <summary>
		/// This function call gets around a bug in Microsoft's HTTP protocol implementation. If no 'Content-Length' http header
		/// is sent, MS HTTP code throws an exception about not finding the end of headers. Defect 2142 was created because the PDN discovery
		/// could not find T4000's since it uses this Http protocol to find info on the T4000.
		/// Using the association of ConnectionManagementSection.Section object as a SettingsSection class object 
		/// we change its 'UnsafeHeaderParsing' to eliminate the exception. Setting happens to very 'unsafe' but it was
		/// the only way to fix the discovery. Error message about invalid content length header is ignored:
		/// Invalid Content-Length: 
		/// at System.Net.HttpWebRequest.CheckResponse(WebResponse response, WebExceptionStatus& status)
		/// </summary>
		/// <returns></returns>
		private static bool SetAllowUnsafeHeaderParsing()
		{
			// Reaches the internal settings object of the System.Net configuration assembly by
			// reflection. It returns true only when the useUnsafeHeaderParsing field was found and
			// set, and false when the type, the instance or the field is missing.
			var aNetAssembly =
				Assembly.GetAssembly(typeof(SettingsSection));
			if (aNetAssembly != null)
			{
				Type aSettingsType =
					aNetAssembly.GetType("System.Net.Configuration.SettingsSectionInternal");
				if (aSettingsType != null)
				{
                    object anInstance =
                        aSettingsType.InvokeMember("Section",
                                                   BindingFlags.Static
                                                   | BindingFlags.GetProperty
                                                   | BindingFlags.NonPublic, null,
                                                   null, new object[]
			                                             {});
					if (anInstance != null)
					{
						FieldInfo aUseUnsafeHeaderParsing =
							aSettingsType.GetField("useUnsafeHeaderParsing",
												   BindingFlags.NonPublic |
												   BindingFlags.Instance);
						if (aUseUnsafeHeaderParsing != null)
						{
							// The field is set on the object returned by the static Section
							// property, not on any single request.
							aUseUnsafeHeaderParsing.SetValue(anInstance, true);
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Submits an http request to get an XML page with specific SOAP involved in the serialization of the request 
		/// and semantics of the response.
		/// </summary>
		/// <param name="url"></param>
		/// <param name="soap"></param>
		/// <param name="function"></param>
		/// <returns></returns>
		private static XmlDocument SOAPRequest(string url, string soap, string function)
		{
			// build the SOAP packet
			string req =
				"<?xml version=\"1.0\"?><s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\" s:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><s:Body>"
				+ soap + "</s:Body></s:Envelope>";
			// The whole SOAP envelope wraps the caller's body fragment, and the function name is
			// placed in the SOAPACTION header for the WANIPConnection service.
			WebRequest r = WebRequest.Create(url);
			r.Method = "POST";
			byte[] b = Encoding.UTF8.GetBytes(req);
			r.Headers.Add("SOAPACTION", "\"urn:schemas-upnp-org:service:WANIPConnection:1#"
				+ function + "\"");
			r.ContentType = "text/xml; charset=\"utf-8\"";
			// ContentLength is set to the UTF-8 byte count before the body is written to the
			// request stream.
			r.ContentLength = b.Length;
			r.GetRequestStream().Write(b, 0, b.Length);
            var xmlReturn = new XmlDocument();
            xmlReturn.XmlResolver = null;
			// No exception is caught here, so network and XML errors reach the caller.
			WebResponse wres = r.GetResponse();
			Stream ress = wres.GetResponseStream();
			xmlReturn.Load(ress);
			return xmlReturn;
		}

		/// <summary>
		/// converts a string such as 00-11-22-a4-b5-c7 (mac address format) into a byte array
		/// </summary>
		/// <param name="macStr"></param>
		/// <returns></returns>
		private byte[] MacStrToByteArray(string macStr)
		{
            // Colons are removed and the rest is parsed as a 64-bit hex number. Dashes or an empty
            // string make the parse throw, and more than 16 digits overflow.
            ulong number = ulong.Parse(macStr.Replace(":", ""), NumberStyles.HexNumber, CultureInfo.CurrentCulture.NumberFormat);
            // Reversing the BitConverter output gives the bytes with the most significant first on
            // a little-endian machine. For example, 0x001122AABBCC becomes 00 00 00 11 22 AA BB
            // CC.
            byte[] bytes = BitConverter.GetBytes(number).Reverse().ToArray();
            var retBytes = new byte[6];
            // Skipping the first two bytes leaves the six address bytes, 00 11 22 AA BB CC in the
            // example.
            for (int i = 2; i < 8; ++i) //extract the bytes out (dropping the 0 order two bytes
		    {
		        retBytes[i - 2] = bytes[i];
		    }

		    return retBytes;
		}

		/// <summary>
		/// This function is called to determine if a device is already in the list of those
		/// found (i.e. double discovery response case).
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
		private bool DeviceNotInList(DISCOVERY_RESPONSE dr)
		{
			// Scans only the occupied entries, 0 to Count − 1, so an empty table always reports
			// the device as new.
			bool ret = true;
			for (int i = 0; i < DiscoveredDevices.Count; i++)
			{
				if (DiscoveredDevices.Devices[i].MACAddress == new MACAddress(dr.macAddress))
				{
					ret = false;
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Returns the object representation of the passed raw data
		/// </summary>
		/// <param name="rawData"></param>
		/// <param name="overlayType"></param>
		/// <returns></returns>
		public static object RawDataToObject(ref byte[] rawData, Type overlayType)
		{
			object ret = null;

			// Pinning keeps the array in place while PtrToStructure reads from its first byte.
			// Callers must first make sure the array is at least Marshal.SizeOf of the type, as
			// both callers here do.
			GCHandle h = GCHandle.Alloc(rawData, GCHandleType.Pinned);
			try
			{
				var address = h.AddrOfPinnedObject();
				ret = Marshal.PtrToStructure(address, overlayType);
			}
			finally
			{
				// The pin is released in finally, so it is freed even if marshaling throws.
				h.Free();
			}

			return ret;
		}

		#endregion Discover devices

		#region Dispose pattern

		// Implement IDisposable.
		// Do not make this method virtual.
		// A derived class should not be able to override this method.
		public void Dispose()
		{
			// The managed cleanup runs only on this path; the finalizer skips it.
			Dispose(true);
			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		// Dispose(bool disposing) executes in two distinct scenarios.
		// If disposing equals true, the method has been called directly
		// or indirectly by a user's code. Managed and unmanaged resources
		// can be disposed.
		// If disposing equals false, the method has been called by the
		// runtime from inside the finalizer and you should not reference
		// other objects. Only unmanaged resources can be disposed.
		protected virtual void Dispose(bool disposing)
		{
			
			// Check to see if Dispose has already been called.
			if (!disposed)
			{
				// If disposing equals true, dispose all managed
				// and unmanaged resources.
				if (disposing)
				{
					// Dispose managed resources.
					if (_pdnDataArrivedEvent != null)
					{
						// Both wait events and every socket are closed here. Sockets already
						// closed by DiscoverAllPDN are simply closed again; the receive threads
						// are not stopped here.
						_pdnDataArrivedEvent.Close();
					}

					if (_upnpDataArrivedEvent != null)
					{
						_upnpDataArrivedEvent.Close();
					}

					if (_pdnBroadcastClient != null)
					{
						_pdnBroadcastClient.Close();
					}

					if (_pdnReceiveClient != null)
					{
						_pdnReceiveClient.Close();
					}

					if (_upnpBiDirectionalClient != null)
					{
						_upnpBiDirectionalClient.Close();
					}
				}

				// Note disposing has been done.
				disposed = true;
			}
		}

		// Use C# destructor syntax for finalization code.
		// This destructor will run only if the Dispose method
		// does not get called.
		// It gives your base class the opportunity to finalize.
		// Do not provide destructors in types derived from this class.
		~PDN_Discovery()
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose(false);
		}

		#endregion

		#region Tracing

		/// <summary>
		/// Traces a string with formatted arguments only if tracing flags include <c>Discovery</c>.
		/// </summary>
		private static void TraceLine(string fmt, params object[] args)
		{
			// Writes only when the Discovery tracing flag is set.
			TraceLine(TracingFlags.Discovery, fmt, args);
		}

        /// <summary>
        /// FORCE-traces a string with formatted arguments, regardless of tracing flags.
        /// </summary>
        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            // ForceLogging bypasses the flag check in the overload below, so these lines are
            // always written.
            TraceLine(TracingFlags.ForceLogging, fmt, args);
        }

        /// <summary>
        /// Traces a string with formatted arguments only if tracing flags include <c>flags</c>.
        /// </summary>
        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // Any other flag value needs Tracing.FlagsSet to report it as enabled before anything
            // is written.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.ForceLogging)
            {
                Misc.Intellispec.DebugOut.TraceLine("Discovery", fmt, args);
            }
        }
        #endregion
	}
}

/*
 * Broadcasts a fixed-layout discovery request over UDP and gathers the replies from devices into
 * the shared DiscoveredDevices table. The constructor opens a sending socket and a receiving
 * socket on the broadcast port, then starts a background thread that reads datagrams for the life
 * of the process. DiscoverAllPDN clears the count and calls Discover to send the broadcasts. It
 * then waits on an event that the receive thread sets after each accepted reply, and returns once
 * replies stop. A reply is kept only if its magic number and ackID match the current request, and
 * repeats from the same MAC address are dropped.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using Utility;

namespace DiscoveryLib
{
    public class PDN_Discovery
    {
        // Components
        IPEndPoint _endPoint = new IPEndPoint(IPAddress.Parse("172.21.255.255"), PDN_BROADCAST_PORT);
        /// <summary>
        /// Sending socket; every discovery request goes out through it to _endPoint.
        /// </summary>
        private UdpClient _udpClient;
        /// <summary>
        /// Listening socket bound to the broadcast port; only ReceiveThread reads from it.
        /// </summary>
        private UdpClient _recvSocket;
        private Thread _recvThread;
        /// <summary>
        /// Set by ReceiveThread after each accepted acknowledgement and waited on by Discover and
        /// DiscoverAllPDN; being auto-reset, each successful wait consumes one signal.
        /// </summary>
        private AutoResetEvent _dataArrivedEvent = new AutoResetEvent(false);

        // Built in message types
        const int DISCOVERY = 0x00000001;
        const int DISCOVERY_ACK = 0x00000002;

        /// <summary>
        /// Used both as the broadcast destination and as the listening port, so requests and
        /// replies share one port.
        /// </summary>
        const int PDN_BROADCAST_PORT = 3827;

        //  Message in bytes
        const int MESSAGE_MAGIC_NUM = 0x00001E8B;
        /// <summary>
        /// Replies carry this value in pdnMessageID instead of the request value, and ReceiveThread
        /// drops any datagram without it.
        /// </summary>
        const int MESSAGE_MAGIC_NUM_ACK = 0x00001E8C;

        // 'Register' discovery response structure
        // Must match the structure exactly in the device
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DISCOVERY_RESPONSE
        {
            /// <summary>
            /// The header comes first, so one buffer can be read as PDN_MESSAGE for filtering and
            /// then as DISCOVERY_RESPONSE.
            /// </summary>
            public PDN_MESSAGE msg;						// the basic message
            /// <summary>
            /// With the default ANSI char set, each char field here marshals as a single byte,
            /// which keeps the packed layout byte-for-byte.
            /// </summary>
            public char deviceType;					// a single character identifying the device type (Camera 'C', Lane Controller 'L',
                                                    //	Trigger Controller 'T', Illumination Controller 'I')

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] macAddress;					// 6-byte MAC address
            public char isFallbackIP;				// a flag indicating whether or not this device is using a fallback IP address from our
                                                    //	space rather than one given to it by DHCP
                                                    // That is, 'D' for DHCP and 'F' for fallback.
            public UInt32 ipAddress;				// our device's current IP address in network byte order
            public UInt32 subnetMask;				// the device's subnet mask in network byte order
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public char[] name;						// our device's SelmerixnetName, also known as a 'device name'
            /// <summary>
            /// Cuts the array at the first zero char so padding after the terminator is dropped,
            /// then trims trailing whitespace; for example 'C','a','m',' ',0,... gives "Cam", while
            /// an array with no zero uses all 64 chars.
            /// </summary>
            public Selmerix.Localization.Name GetName()
            {
                if (name == null) return "(null)";
                int len = name.Length;
                for (int i = 0; i < name.Length; ++i)
                {
                    if (name[i] == 0)
                    {
                        len = i;
                        break;
                    }
                }
                var s = new String(name, 0, len);
                var result = s.TrimEnd();
                return result;
            }
        }

        // 'Register' message structure
        // Must match the structure exactly in the device
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct PDN_MESSAGE
        {
            public UInt16 pdnMessageID;						// Magic Number relative to the network. actually fixed in firmware at the static const unsigned short proper value. see Constants.h
            public UInt16 msgType;							// Category of messages. "Discovery", "Status", "Query" are all msgTypes. A Status request would be the msgType, and "Get", or whatever, is the msg.
            public UInt16 ackID;							// Matches acknowledgments to the request that caused them.
            public UInt16 length;							// Length of msg. For using packetizers/depacketizers. Again, somewhat unused at time of writing.
        }
        /// <summary>
        /// Bumped once per Discover call; ReceiveThread compares every reply against the current
        /// value, so late answers to an earlier request are ignored.
        /// </summary>
        ushort ackID = 0;

        #region Public Methods
        /// <summary>
        /// Both sockets must exist before the thread starts, because ReceiveThread reads
        /// _recvSocket at once; creating _recvSocket throws if the port cannot be bound.
        /// </summary>
        public PDN_Discovery()
        {
            _udpClient = new UdpClient();
            _udpClient.EnableBroadcast = true;
            _udpClient.ExclusiveAddressUse = false;

            _recvSocket = new UdpClient(PDN_BROADCAST_PORT);
            _udpClient.EnableBroadcast = true;
            _udpClient.ExclusiveAddressUse = false;
            if (!GuiUtility.IsWinXP())
            {
                try
                {
                    // Fixes the local address that broadcasts leave from, with an ephemeral port;
                    // if that address is not on this machine the bind fails and the socket keeps
                    // its default binding.
                    _udpClient.Client.Bind(new IPEndPoint(IPAddress.Parse("172.21.0.1"), 0));
                }
                catch
                {
                }
            }
            // A background thread does not keep the process alive, which matters because
            // ReceiveThread never returns on its own.
            _recvThread = new Thread(new ThreadStart(this.ReceiveThread));
            _recvThread.Name = "DeviceDiscovery.ReceiveThread";
            _recvThread.IsBackground = true;
            _recvThread.Start();
        }

        /// <summary>
        /// Waits 2000 ms for the first signal, then 1000 ms for each later one, returning when a
        /// full window passes with none; replies accepted at 0.5 s and 1.2 s make it return about
        /// 2.2 s after Discover returns.
        /// </summary>
        public int DiscoverAllPDN()
        {
            // Clearing the count discards earlier results, since ReceiveThread writes each new
            // device at index Count.
            DiscoveredDevices.Count = 0;
            Discover();
            // wait two seconds for the first response
            int waitTime = waitTime = 2000;
            while (_dataArrivedEvent.WaitOne(waitTime))
            {
                // keep waiting one second at a time while devices are responding
                waitTime = 1000;
            }
            return DiscoveredDevices.Count;
        }

        #endregion Methods

        #region Private Methods

        /// <summary>
        /// Builds the 8-byte header of four packed UInt16 fields, sends it up to 32 times about 105
        /// ms apart and stops at the first send error. It then drains signals until 100 ms pass
        /// quietly, clears the count and sends once more, so DiscoverAllPDN counts the replies that
        /// follow that last send.
        /// </summary>
        private unsafe void Discover()
        {
            int i;
            // Send the PDN presence message
            PDN_MESSAGE inMsg = new PDN_MESSAGE();
            inMsg.pdnMessageID = MESSAGE_MAGIC_NUM;
            inMsg.msgType = DISCOVERY;
            // Incremented once before the loop, so every copy sent in this call carries the same
            // ackID.
            inMsg.ackID = ++ackID;
            inMsg.length = 0;
            Byte[] sendBytes = new Byte[Marshal.SizeOf(inMsg)];
            // Copies the struct's raw bytes in the machine's native order; taking the address of a
            // stack local needs unsafe but no pinning, since locals do not move.
            Marshal.Copy(new IntPtr(&inMsg), sendBytes, 0, Marshal.SizeOf(inMsg));
            for (i = 0; i < 32; i++)
            {
                try
                {
                    _udpClient.Send(sendBytes, sendBytes.Length, _endPoint);
                    System.Threading.Thread.Sleep(5);
                }
                catch (Exception ex)
                {
                    break;
                }
                Thread.Sleep(100);
                // reset the count of discovered devices
                DiscoveredDevices.Count = 0;
            }

            while (_dataArrivedEvent.WaitOne(100)) ;
            // reset the count of discovered devices
            DiscoveredDevices.Count = 0;
            try
            {
                _udpClient.Send(sendBytes, sendBytes.Length, _endPoint);
            }
            catch (Exception ex)
            {
            }
        }

        private void ReceiveThread()
        {
            // Receive overwrites this with the sender's endpoint on every call; the initial value
            // only provides the required ref variable.
            IPEndPoint dispatcherV45 = new IPEndPoint(IPAddress.Any, PDN_BROADCAST_PORT);

            while (true)
            {
                byte[] vRcvBuffer = _recvSocket.Receive(ref dispatcherV45);

                uint offset = 0;
                string results = "";
                while (offset < vRcvBuffer.Length)
                {
                    results += ((32 <= vRcvBuffer[offset] && vRcvBuffer[offset] <= 126) ? System.Text.Encoding.ASCII.GetString(vRcvBuffer, (int)offset, 1) : ".");
                    offset++;
                }


                // Deserialise
                if (vRcvBuffer == null || vRcvBuffer.Length < Marshal.SizeOf(typeof(PDN_MESSAGE)))
                    continue;
                // The length check above keeps RawDataToObject from throwing on short datagrams,
                // which would end this thread; reading only the header first lets foreign packets
                // be dropped cheaply.
                PDN_MESSAGE pdn_message = (PDN_MESSAGE)PDN_Discovery.RawDataToObject(ref vRcvBuffer, typeof(PDN_MESSAGE));
                if (pdn_message.pdnMessageID == MESSAGE_MAGIC_NUM_ACK)
                {
                    if (pdn_message.ackID == ackID)
                    {
                        // Decode message
                        if (pdn_message.msgType == DISCOVERY_ACK && vRcvBuffer.Length >= Marshal.SizeOf(typeof(DISCOVERY_RESPONSE)))
                        {

                            // Reached only when the buffer is at least as long as
                            // DISCOVERY_RESPONSE; any extra bytes are ignored.
                            DISCOVERY_RESPONSE dr = (DISCOVERY_RESPONSE)PDN_Discovery.RawDataToObject(ref vRcvBuffer, typeof(DISCOVERY_RESPONSE));

                            if (DeviceNotInList(dr))
                            {
                                // Fields are filled at index Count and Count is raised only
                                // afterwards, so a device is counted once its entry is written.
                                DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = (DeviceTypes)dr.deviceType;
                                DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Copy(dr.macAddress);

                                // Stored as received, in network byte order.
                                DiscoveredDevices.Devices[DiscoveredDevices.Count].IPAddress = dr.ipAddress;

                                DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Hardware_R0_.Dflt, dr.GetName());
                                DiscoveredDevices.Devices[DiscoveredDevices.Count].ServerIndex = -1;

                                DiscoveredDevices.Count++;
                            }
                            // Set for repeat replies too, so devices that keep answering still
                            // extend the wait in DiscoverAllPDN.
                            _dataArrivedEvent.Set();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan of the first Count entries, comparing MACs with the MACAddress == operator.
        /// </summary>
        private bool DeviceNotInList(DISCOVERY_RESPONSE dr)
        {
            bool notInList = true;

            for (int i = 0; i < DiscoveredDevices.Count; i++)
            {
                if (DiscoveredDevices.Devices[i].MACAddress == new MACAddress(dr.macAddress))
                {
                    notInList = false;
                    break;
                }
            }
            return notInList;
        }

        #endregion Private Methods

        // Now all methods are expecting the sequential layout with a pack value of 1
        public static object RawDataToObject(ref byte[] rawData, Type overlayType)
        {
            // Throws ArgumentException on null or short input. Otherwise it pins the array so the
            // collector cannot move it while PtrToStructure reads from offset zero, and the
            // finally block frees the handle even when marshaling throws.
            object structure = null;

            if (rawData == null || rawData.Length < Marshal.SizeOf(overlayType))
                throw new ArgumentException("Raw data is shorter than the overlay structure.", "rawData");

            // Pin the array of data
            GCHandle h = GCHandle.Alloc(rawData, GCHandleType.Pinned);
            try
            {
                // Get the address of the first element
                IntPtr address = h.AddrOfPinnedObject();

                // Get the structure representation from the unmanaged block
                structure = Marshal.PtrToStructure(address, overlayType);
            }
            finally
            {
                // Release the pinned handle
                h.Free();
            }

            return structure;
        }

    }
}

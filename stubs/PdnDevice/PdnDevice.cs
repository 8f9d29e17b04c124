// Stand-in for the station's network devices (part trackers, lighting controllers, gateways,
// mass controllers …) as DiscoveryLib's PDN_Discovery finds them, devices these machines lack.
// It listens on UDP port 3827 of the address it is given and answers each discovery request
// (magic 7819, type 1, an ack id) with one response per device it stands for, sent to port 3827
// of the requester: the header (magic 7820, type 2, the same ack id), the device type (1 byte),
// the MAC address (6), a fallback flag (1), the IP address (4, the address's bytes in order), the
// subnet mask (4) and the name (64 bytes, zero padded).
// On 127.0.0.1 itself the device's port would be the discovery's own, so it takes another address
// of this machine, such as 127.0.0.2, to which SELMERIX_DISCOVERY_ADDRESS points the discovery.
// Run alone: mono PdnDevice.exe <address> <type>,<mac aa-bb-cc-dd-ee-ff>,<name> ... (until Enter).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PdnDevice
{
    public class Device : IDisposable
    {
        public const int Port = 3827;
        const ushort Discovery = 1, DiscoveryAck = 2, Magic = 7819, MagicAck = 7820;

        public class Entry
        {
            public byte Type;
            public byte[] Mac;
            public string Name;
        }

        readonly UdpClient m_socket;
        readonly IPAddress m_address;
        readonly List<Entry> m_entries;
        readonly Thread m_thread;

        /// <summary>The number of discovery requests answered so far.</summary>
        public int Requests;

        public Device(IPAddress address, IEnumerable<Entry> entries)
        {
            m_address = address;
            m_entries = new List<Entry>(entries);
            m_socket = new UdpClient(new IPEndPoint(address, Port));
            m_thread = new Thread(Serve) { IsBackground = true, Name = "PdnDevice" };
            m_thread.Start();
        }

        public static Entry Parse(string spec)
        {
            string[] parts = spec.Split(new[] { ',' }, 3);
            byte[] mac = new byte[6];
            string[] hex = parts[1].Split('-', ':');
            for (int i = 0; i < 6; i++) mac[i] = Convert.ToByte(hex[i], 16);
            return new Entry { Type = byte.Parse(parts[0]), Mac = mac, Name = parts.Length > 2 ? parts[2] : "" };
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = m_socket.Receive(ref from);
                    if (request.Length < 8 || BitConverter.ToUInt16(request, 0) != Magic || BitConverter.ToUInt16(request, 2) != Discovery)
                        continue;
                    ushort ackId = BitConverter.ToUInt16(request, 4);
                    Interlocked.Increment(ref Requests);
                    foreach (Entry entry in m_entries)
                    {
                        byte[] response = Response(ackId, entry);
                        m_socket.Send(response, response.Length, new IPEndPoint(from.Address, Port));
                    }
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        byte[] Response(ushort ackId, Entry entry)
        {
            var response = new byte[8 + 1 + 6 + 1 + 4 + 4 + 64];
            BitConverter.GetBytes(MagicAck).CopyTo(response, 0);
            BitConverter.GetBytes(DiscoveryAck).CopyTo(response, 2);
            BitConverter.GetBytes(ackId).CopyTo(response, 4);
            BitConverter.GetBytes((ushort)(response.Length - 8)).CopyTo(response, 6);
            response[8] = entry.Type;
            entry.Mac.CopyTo(response, 9);
            m_address.GetAddressBytes().CopyTo(response, 16);
            new byte[] { 255, 0, 0, 0 }.CopyTo(response, 20);
            byte[] name = Encoding.ASCII.GetBytes(entry.Name);
            Array.Copy(name, 0, response, 24, Math.Min(name.Length, 63));
            return response;
        }

        public void Dispose()
        {
            m_socket.Close();
            m_thread.Join();
        }

        static void Main(string[] args)
        {
            var entries = new List<Entry>();
            for (int i = 1; i < args.Length; i++) entries.Add(Parse(args[i]));
            using (new Device(IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.2"), entries))
            {
                Console.WriteLine("{0} device(s) answering the discovery on {1}:{2}; Enter ends them.", entries.Count, args.Length > 0 ? args[0] : "127.0.0.2", Port);
                Console.ReadLine();
            }
        }
    }
}

/*
 * Every test instance builds both messengers, a "RemoteFactory" queue on rt and a dispatcher
 * thread that runs rt's handlers. Start binds each transport to one messenger, activates it and
 * records it, so Dispose can deactivate all of them before stopping the dispatcher. Tests that
 * send go from gui to rt over a memory-mapped file, a socket or UDP and read the reply from the
 * message passed by ref. The zlib, AES, CRC32 and worker-thread tests use their objects directly,
 * without messengers.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MsgConnect;
using Xunit;

namespace Intellispec.Tests
{
    // Two messengers in one process, as Lane_GUI and Lane_RT use them: the "RT" side answers
    // on its queue (Result = Param1 + Param2, the data sent back reversed) from a thread that
    // dispatches its incoming messages.
    public class MsgConnectTests : IDisposable
    {
        readonly MCMessenger gui = new MCMessenger(), rt = new MCMessenger();
        readonly Thread dispatcher;
        readonly System.Collections.Generic.List<MCBaseTransport> transports = new System.Collections.Generic.List<MCBaseTransport>();
        /// <summary>
        /// Marked volatile because Dispose sets it on the test thread while the dispatcher thread
        /// reads it.
        /// </summary>
        volatile bool stop;

        T Start<T>(T transport, MCMessenger messenger) where T : MCBaseTransport
        {
            transport.Messenger = messenger;
            transport.Active = true;
            transports.Add(transport);
            return transport;
        }

        public MsgConnectTests()
        {
            var queue = new MCQueue { QueueName = "RemoteFactory", Messenger = rt };
            var handler = new MCMessageHandler();
            handler.OnMessage += (sender, e) =>
            {
                // Request passes 40 and 2, so the sum gives the 42 that the send tests expect.
                e.Message.Result = e.Message.Param1 + e.Message.Param2;
                if (e.Message.Data != null)
                    e.Message.Data = e.Message.Data.Reverse().ToArray();
                e.Handled = true;
            };
            queue.Handlers.Add(handler);
            // The 100 ms wait returns even when nothing arrives, so stop is checked again about
            // every 100 ms, and the loop can end without a last message.
            dispatcher = new Thread(() => { while (!stop) { rt.IncomingEvent.WaitOne(100); rt.DispatchMessages(); } });
            dispatcher.Start();
        }

        public void Dispose()
        {
            // Transports are deactivated first so nothing new arrives; then the loop ends and Join
            // waits for its last pass.
            foreach (var t in transports)
                t.Active = false;
            stop = true;
            dispatcher.Join();
        }

        static int FreePort()
        {
            // Port 0 lets the operating system pick a free port, and the listener is stopped so a
            // transport can bind that port next.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static MCMessage Request(byte[] data)
        {
            MCMessage msg = MCMessenger.CreateMessageSimple(1001, 40, 2);
            msg.Data = data;
            // DataSize is the full length here, and one test shrinks it afterwards.
            msg.DataSize = data.Length;
            msg.DataType = MCBinDataType.MCDT_ARRAY;
            return msg;
        }

        MCSocketTransport SocketPair(out int port, MCBaseCompression compressor = null, Func<MCBaseEncryption> encryptor = null)
        {
            port = FreePort();
            var server = new MCSocketTransport { MessengerAddress = "127.0.0.1", MessengerPort = port, TransportMode = MCInetTransportMode.stmServer };
            var client = new MCSocketTransport { MessengerAddress = "127.0.0.1", TransportMode = MCInetTransportMode.stmClient, ConnectionTimeout = 2000 };
            // Both sides share one compressor object, but each side gets its own encryptor from
            // the factory.
            server.Compressor = compressor; client.Compressor = compressor;
            if (encryptor != null) { server.Encryptor = encryptor(); client.Encryptor = encryptor(); }
            Start(server, rt);
            return Start(client, gui);
        }

        [Fact]
        public void MessageGoesAndComesBackThroughTheMemoryMappedFile()
        {
            // A fresh eight-character suffix keeps each run's file names apart; the address below
            // picks the transport, rt's messenger name and the queue.
            string name = "LaneRT_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Start(new MCMMFTransport { MessengerName = name }, rt);
            Start(new MCMMFTransport { MessengerName = name + "_GUI" }, gui);

            MCMessage msg = Request(new byte[] { 1, 2, 3 });
            // The same message object comes back through ref, holding the handler's Result and
            // reversed Data.
            gui.SendMessage("MMF:" + name + "|RemoteFactory", ref msg, null);

            Assert.Equal(42, msg.Result);
            Assert.Equal(new byte[] { 3, 2, 1 }, msg.Data);
        }

        [Fact]
        public void MessageGoesAndComesBackThroughTheSocket()
        {
            SocketPair(out int port);
            MCMessage msg = Request(new byte[] { 1, 2, 3 });
            gui.SendMessage("Socket:127.0.0.1:" + port + "|RemoteFactory", ref msg, null);

            Assert.Equal(42, msg.Result);
            Assert.Equal(new byte[] { 3, 2, 1 }, msg.Data);
        }

        [Fact]
        public void CompressedAndEncryptedMessagesArriveEqual()
        {
            // 20,000 bytes repeating every 7 bytes, sent through level-9 compression and a 32-byte
            // AES key, must still come back as the exact reverse.
            byte[] data = Enumerable.Range(0, 20000).Select(i => (byte)(i % 7)).ToArray();
            byte[] key = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();
            SocketPair(out int port, new MCZLibCompression { CompressionLevel = 9 },
                () => { var aes = new MCAESEncryption(); aes.SetKey("", key); return aes; });

            MCMessage msg = Request(data);
            gui.SendMessage("Socket:127.0.0.1:" + port + "|RemoteFactory", ref msg, null);

            Assert.Equal(42, msg.Result);
            Assert.Equal(data.Reverse().ToArray(), msg.Data);
        }

        [Fact]
        public void ZLibAndAesTransformsRoundTrip()
        {
            byte[] data = Enumerable.Range(0, 5000).Select(i => (byte)(i % 13)).ToArray();
            var zlib = new MCZLibCompression { CompressionLevel = 6 };
            zlib.Compress("", data, data.Length, out byte[] packed, out int packedSize, out bool ok);
            // Data that repeats every 13 bytes is expected to pack to less than a quarter of its
            // 5,000 bytes.
            Assert.True(ok && packedSize < data.Length / 4);
            zlib.Decompress("", packed, packedSize, out byte[] unpacked, out int unpackedSize, 1, out ok);
            Assert.True(ok);
            Assert.Equal(data, unpacked.Take(unpackedSize));

            var aes = new MCAESEncryption();
            aes.SetKey("", new byte[16]);
            // Only the first 1001 bytes are encrypted, which is not a multiple of AES's 16-byte
            // block, and decryption must give back exactly those bytes.
            aes.Encrypt("", data, 1001, out byte[] sealedData, out int sealedSize, out ok);
            Assert.True(ok);
            Assert.NotEqual(data.Take(1001), sealedData.Skip(8).Take(1001));
            aes.Decrypt("", sealedData, sealedSize, out byte[] plain, out int plainSize, aes.GetID(), out ok);
            Assert.True(ok);
            Assert.Equal(data.Take(1001), plain.Take(plainSize));
        }

        [Fact]
        public void Crc32SealFailsWhenADataByteChanged()
        {
            byte[] data = Enumerable.Range(0, 1000).Select(i => (byte)(i % 13)).ToArray();
            var crc = new MCCRC32Sealing();
            crc.Seal("", data, data.Length, out byte[] sealedData, out int sealedSize, out bool ok);
            crc.UnSeal("", sealedData, sealedSize, out byte[] plain, out int plainSize, crc.GetID(), out ok);
            Assert.True(ok);
            Assert.Equal(data, plain.Take(plainSize));

            // Changing one byte of the sealed data makes the checksum no longer match, so UnSeal
            // reports failure through ok.
            sealedData[500]++;
            crc.UnSeal("", sealedData, sealedSize, out plain, out plainSize, crc.GetID(), out ok);
            Assert.False(ok);
        }

        [Fact]
        public void DataLongerThanDataSizeIsSentUpToDataSize()
        {
            SocketPair(out int port);
            MCMessage msg = Request(new byte[] { 1, 2, 3, 4, 5 });
            // Only the first 3 of the 5 bytes are sent, so the reply is 3, 2, 1 and not 5, 4, 3,
            // 2, 1.
            msg.DataSize = 3;
            gui.SendMessage("Socket:127.0.0.1:" + port + "|RemoteFactory", ref msg, null);

            Assert.Equal(42, msg.Result);
            Assert.Equal(new byte[] { 3, 2, 1 }, msg.Data);
        }

        [Fact]
        public void DataThatIsNotZLibDoesNotDecompress()
        {
            byte[] data = Enumerable.Range(0, 5000).Select(i => (byte)(i % 13)).ToArray();
            // A byte run that starts 0, 1, 2 is not a zlib stream, so ok comes back false.
            new MCZLibCompression().Decompress("", data, data.Length, out _, out _, 1, out bool ok);
            Assert.False(ok);
        }

        // A datagram: the 20-byte header (its size at 4), an empty address block, the message.
        static byte[] Datagram(string queue, int dataSize)
        {
            var info = new MCMessageInfo { DQueue = queue, State = MCMessageState.imsDispatching };
            info.Message.DataSize = dataSize;
            var ms = new System.IO.MemoryStream();
            ms.Write(new byte[24], 0, 24);
            info.WriteToStream(ms);
            ms.Write(new byte[dataSize], 0, dataSize);
            byte[] packet = ms.ToArray();
            // The total length is only known once the stream is complete, so it is written at
            // offset 4 afterwards.
            BitConverter.GetBytes(packet.Length).CopyTo(packet, 4);
            return packet;
        }

        [Fact]
        public void UdpReceiverTakesEveryDatagram()
        {
            int port = FreePort(), received = 0;
            var queue = new MCQueue { QueueName = "Udp", Messenger = rt };
            var handler = new MCMessageHandler();
            // The handler runs on the dispatcher thread, so the count is raised with Interlocked.
            handler.OnMessage += (sender, e) => { Interlocked.Increment(ref received); e.Handled = true; };
            queue.Handlers.Add(handler);
            Start(new MCUDPTransport { MessengerAddress = "127.0.0.1", MessengerPort = port }, rt);

            using (var udp = new UdpClient())
                foreach (int size in new[] { 10, 1000, 10 })
                {
                    // A 1000-byte datagram between two 10-byte ones checks that sizes can change
                    // from one datagram to the next.
                    byte[] packet = Datagram("Udp", size);
                    udp.Send(packet, packet.Length, "127.0.0.1", port);
                    Thread.Sleep(100);
                }
            // Waits up to 50 × 100 ms, 5 seconds, for all three, and stops early once they have
            // arrived.
            for (int i = 0; i < 50 && received < 3; i++)
                Thread.Sleep(100);
            Assert.Equal(3, received);
        }

        [Fact]
        public void SendToAMissingPeerFails()
        {
            SocketPair(out int port);
            MCMessage msg = Request(new byte[0]);
            // Nothing listens on a second free port, so the send is expected to throw MCError with
            // a nonzero code.
            var socketError = Assert.Throws<MCError>(() => gui.SendMessage("Socket:127.0.0.1:" + FreePort() + "|RemoteFactory", ref msg, null));
            Assert.NotEqual(0, socketError.ErrorCode);

            // gui needs an MMF transport of its own before it can address MMF peers; "NoSuchLane"
            // was never opened, which gives GenTransportFailure.
            Start(new MCMMFTransport { MessengerName = "GUI_" + Guid.NewGuid().ToString("N") }, gui);
            var mmfError = Assert.Throws<MCError>(() => gui.SendMessage("MMF:NoSuchLane|RemoteFactory", ref msg, null));
            Assert.Equal(MCError.GenTransportFailure, mmfError.ErrorCode);
        }

        // A queue with one job, then none and the pool ending; it notes what the worker does.
        class OneJobQueue : IMCJobQueue
        {
            public string Log = "";
            int jobs = 1;
            /// <summary>
            /// The first call logs "job," and returns a job; every later call logs "none," and
            /// returns null, because jobs has fallen to 0 and below.
            /// </summary>
            public MCThreadJob GetJob() { Log += jobs > 0 ? "job," : "none,"; return jobs-- > 0 ? new MCThreadJob() : null; }
            public void Lock() { }
            public void Unlock() { }
            public void IncrementBusy() { }
            public void DecrementBusy() { }
            public void AddProcessingObject(object obj) { }
            public void RemoveProcessingObject(object obj) { Log += "removed,"; }
            /// <summary>
            /// Returning true tells the worker to end once GetJob gives no job.
            /// </summary>
            public bool getToExit() { return true; }
        }

        // A pool's worker stays in the pool's list after a job, while it waits for the next, and leaves it once, as it ends.
        [Fact]
        public void AWorkerLeavesThePoolOnlyWhenItEnds()
        {
            IMCJobQueue queue = new OneJobQueue();
            new MCWorkerThread(ref queue).Run();
            // The log shows one job taken, one empty poll and then a single removal from the pool,
            // which comes last.
            Assert.Equal("job,none,removed,", ((OneJobQueue)queue).Log);
        }
    }
}

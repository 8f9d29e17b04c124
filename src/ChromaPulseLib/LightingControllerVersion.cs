/*
 * Connects over TCP to up to four lighting controller boards and asks each one for a version
 * number. SetIpAddresses opens a connection for each nonzero address and records in _IsConnected
 * which slots succeeded. GetVersions then queries only those connected slots through
 * GetBoardVersion, which sends a fixed ASCII request and waits up to one second for a reply, and
 * CloseSession closes and releases the connected clients. Slot indexes line up across _TcpClients,
 * _IsConnected and _LCB_Addresses, and the send and receive buffers are shared by every board, so
 * two queries running at once would overwrite each other's data.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;

using Misc.Exceptions;


namespace ChromaPulseLib
{
    public class LightingControllerVersion
    {
        /// <summary>
        /// Each read can take up to 1024 bytes, but only the first 28 are decoded when parsing a
        /// version.
        /// </summary>
        private const int RECV_BUF_SIZE = 1024;

        // ASCII strings for commands
        private string[] _Commands = new string [4] { "SFireSt1", "SFireSt2", "SFireSt3", "SFireSt4" };

        // connection variables 
        private TcpClient[] _TcpClients;
        private bool[] _IsConnected;

        // read and write buffers
        private byte[] _Buffer;
        private byte[] _recvBuffer = new byte[RECV_BUF_SIZE];

        // IP addreses for each device
        private uint[] _LCB_Addresses;


        public LightingControllerVersion()
        {
            // initialize the tcp clients
            _TcpClients = new TcpClient[4];
            _IsConnected = new bool[4];

            for (int i = 0; i < 4; i++)
            {
                _TcpClients[i] = new TcpClient();
                // NoDelay turns off Nagle's algorithm, so the short request goes out at once
                // instead of waiting to be combined with later data.
                _TcpClients[i].NoDelay = true;
                _IsConnected[i] = false;
            }

            // make the buffers
            _Buffer = new byte[172];
            // A slot left at 0 here was never given an address.
            _LCB_Addresses = new uint[4];
        }

        /// <summary>
        /// The four parameters map to slots 0 to 3 in order. An address of 0 skips that slot and
        /// leaves its earlier state as it was.
        /// </summary>
        public void SetIpAddresses(uint LCB1_IPAddress, uint LCB2_IPAddress, uint LCB3_IPAddress, uint LCB4_IPAddress)
        {
            try
            {
                // create an array with the ip addresses
                uint[] IpAddresses = new uint[4] { LCB1_IPAddress, LCB2_IPAddress, LCB3_IPAddress, LCB4_IPAddress };

                // try to open each address, skip ones that are 0
                for (int i = 0; i < 4; i++)
                    if (IpAddresses[i] != 0)
                    {
                        // The address is saved even when OpenDevice swallowed a connection
                        // failure, so _IsConnected, not _LCB_Addresses, tells whether a slot can
                        // be used.
                        OpenDevice(i, IpAddresses[i]);
                        // save the ip address
                        _LCB_Addresses[i] = IpAddresses[i];
                    }            
                
            }
            catch (Exception ex)
            {
                // An exception that reaches this point has already left the loop, so later slots
                // are not opened; the result of Handle decides whether it propagates.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        public void CloseSession()
        {
            try
            {
                // close the channels
                for (int i = 0; i < 4; i++)
                    if (_IsConnected[i])
                    {
                        try
                        {
                            // close the device
                            _TcpClients[i].GetStream().Close();
                            _TcpClients[i].Close();
                            _TcpClients[i].Client = null;
                            _TcpClients[i] = null;
                            _IsConnected[i] = false;
                        }
                        catch (Exception ex)
                        {
                            if (DefaultExceptionHandler.Handle(ex))
                            {
                                throw;
                            }

                            // If the handler swallows a close failure, the slot is still marked
                            // disconnected so that GetVersions skips it.
                            _IsConnected[i] = false;
                        }
                    }
                // The method blocks for 100 ms even when no slot was connected.
                System.Threading.Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Gets the versions for each of the boards (max 4)
        /// </summary>
        /// <returns></returns>
        public uint[] GetVersions()
        {
            // Unconnected slots and failed queries report 0. If an exception is swallowed partway
            // through the loop, the later slots also stay 0.
            uint[] versions = new uint[4];

            try
            {
                // go through each board and get the version
                for (int i = 0; i < 4; i++)
                {
                    versions[i] = 0;

                    if (_IsConnected[i])
                    {
                        versions[i] = GetBoardVersion(i);
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }

            return versions;
        }

        private void OpenDevice(int BoardNumber, uint IPAddress)
        {
            IPEndPoint ipEndpoint;

            try
            {
                // Every board uses the same fixed port, 3828.
                ipEndpoint = new IPEndPoint(IPAddress, 3828);
                _TcpClients[BoardNumber].Connect(ipEndpoint);
                _IsConnected[BoardNumber] = true;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
                _IsConnected[BoardNumber] = false;
            }
        }

        /// <summary>
        /// Gets the version for the device
        /// </summary>
        /// <param name="DeviceNumber"></param>
        /// <returns></returns>
        private uint GetBoardVersion(int DeviceNumber)
        {
            // Returns 0 for a disconnected device, a handled timeout, a reply that is too short,
            // or a version field that is not numeric.
            uint bVersion = 0;

            try
            {
                // make sure that this device is connected
                if (_IsConnected[DeviceNumber])
                {
                    // create a dummy string and populate the write buffer
                    string sdummy = "Versions0012";
                    // Each char is cast straight to a byte, which matches ASCII for this request;
                    // only the first 12 of the 172 buffer bytes are sent.
                    for (int i = 0; i < sdummy.Length; i++) _Buffer[i] = (byte)sdummy[i];

                    try
                    {
                        _TcpClients[DeviceNumber].GetStream().Write(_Buffer, 0, sdummy.Length);
                        // BeginRead combined with WaitOne(1000) limits the wait for a reply to one
                        // second, and a timeout throws a SystemException that goes to the handler.
                        IAsyncResult result = _TcpClients[DeviceNumber].GetStream().BeginRead(_recvBuffer, 0, RECV_BUF_SIZE, null, null);
                        bool success = result.AsyncWaitHandle.WaitOne(1000, true);
                        if (!success)
                        {
                            throw new System.SystemException("Did not receive a response from Lighting controller within " + 1000.ToString() + " ms");
                        }

                        // A single EndRead returns only what has arrived so far, which may be less
                        // than the full reply.
                        int bytesRead = _TcpClients[DeviceNumber].GetStream().EndRead(result);

                        // At most 28 bytes are decoded, and parsing needs at least 27 characters.
                        // With a 27-byte reply, characters 23 to 26 hold the version, so "0105"
                        // gives 105.
                        string s = Encoding.ASCII.GetString(_recvBuffer, 0, Math.Min(Math.Max(bytesRead, 0), 28));
                        if (s.Length > 26)
                        {
                            // If those four characters are not an unsigned number, TryParse sets
                            // bVersion back to 0.
                            UInt32.TryParse(s.Substring(23, 4), out bVersion);
                        }
                    }
                    catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }

            return bVersion;
        }
    }
}

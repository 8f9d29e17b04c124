/*
 * Drives a stepper controller over a TCP text protocol: Connect opens the socket and starts a
 * background receive thread, which pushes every received ASCII chunk into a StringFIFO. Send
 * frames a command, writes it and assembles chunks from that FIFO until the reply ends in "\r\n*";
 * SendWaitForIdle pairs each command with a following "I" exchange. The public motor methods first
 * send a motor-select letter and then their command, so calls on one instance must not interleave.
 * Dispose raises a flag the receive thread polls, closes the socket and shuts the thread down.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;
using Logging;
using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Threads;
using Misc.Text;
using Selmerix.Localization;
using Utility;

namespace ChromaPulseLib
{
    // -----------------------------------------------------------------------------------------------------
    /// <summary>
    /// Provides low-level, general access to ChromaPulse's X-Y-Z stepper motors. Therefore no input
    /// filtering is done, in particular limit switch values are used unerringly. The caller must avoid
    /// driving the motor to homing limits and to avoid collisions. No checking is done in this code.
    /// </summary>
    // -----------------------------------------------------------------------------------------------------
    public class StepperDevice : IDisposable
    {
        // -------------------------------------------------------------------------------------------------
        public enum Motor { Focus, Aperture, Zaxis, Both, Z = Zaxis, FOCUS = Focus, APERTURE = Aperture, ZAXIS = Zaxis };
        // -------------------------------------------------------------------------------------------------

        private const int RECV_BUF_SIZE = 1024;
        /// <summary>
        /// TCP port the controller is reached on in Connect.
        /// </summary>
        private const int LIGHTING_PORT = 3828;

        /// <summary>
        /// Slew used for the Focus, Aperture and Both motors when homing or ranging; Connect also
        /// uses it as its connection timeout in milliseconds, and Dispose passes it to the thread
        /// shutdown.
        /// </summary>
        private const int _x_slew = 5000;
        private const int _current_mA = 900;	// mA
        private const int _step = 1;
        /// <summary>
        /// Limit-switch setting that Init sends as "240T".
        /// </summary>
        private const int _limit = 240;

        /// <summary>
        /// Timeouts for the idle query: Z-axis operations get 30 s, everything else 10 s.
        /// </summary>
        private const int default_timeout_ms = 10000;
        private const int zAxis_timeout_ms = 30000;

        // ---------------------------------------------------------------------------
        //  Data Members
        // ---------------------------------------------------------------------------
        private TcpClient _socketClient = new TcpClient();
        /// <summary>
        /// Writer and reader wrap the same socket stream in ASCII; only the reader's BaseStream is
        /// read, and only by the receive thread.
        /// </summary>
        private StreamWriter _streamWriter;
        private StreamReader _streamReader;
        /// <summary>
        /// True only after a successful Connect; while false, Send and SendWaitForIdle return empty
        /// replies without touching the socket.
        /// </summary>
        private bool _connected;

        private byte[] _recvBuffer = new byte[RECV_BUF_SIZE];
        private Stopwatch _sw = new Stopwatch();

        /// <summary>
        /// Receive thread started by Connect; null when Connect never got that far.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Hand-off between the receive thread, which fills it, and Send, which drains it.
        /// </summary>
        private StringFIFO _newDataFIFO = new StringFIFO(128);

        /// <summary>
        /// Z-axis slew, replaced by InitZaxis through SetYSlew and read by GoHome and GetRange.
        /// </summary>
        private int _y_slew = 25000;

        // -------------------------------------------------------------------------------------------------
        // ---------------------------------------------------------------------------

        #region constructors

        // -------------------------------------------------------------------------------------------------
        public StepperDevice() { }

        // Use a UInt32 instead of an IPAddress to avoid a test on .Length.
        // -------------------------------------------------------------------------------------------------
        public void Connect(UInt32 ipAddress)
        {
            // Any SystemException here is traced, passed to DefaultExceptionHandler and always
            // rethrown, so callers see every connection failure.
            try
            {
                // zero means not present. Windows byte-swaps in the stored values.
                if (ipAddress == 0)
                {
                    _connected = false;
                    return;
                }

                IPAddress tcpGatewayIpAddress = new IPAddress(ipAddress);

                TraceLine("Connecting to IP address {0}", tcpGatewayIpAddress);

                // The connection wait reuses _x_slew, i.e. 5000 ms, and that value also appears in
                // the failure message.
                int timeout_ms = _x_slew;
                IAsyncResult SocketStatus = _socketClient.BeginConnect(tcpGatewayIpAddress, LIGHTING_PORT, null, null);
                // WaitOne only reports that the asynchronous attempt finished, so Connected is
                // checked as well; a completed but refused attempt also counts as failure.
                _connected = SocketStatus.AsyncWaitHandle.WaitOne(timeout_ms, true);
                if (_connected && !_socketClient.Connected)
                    _connected = false;

                if (!_connected)
                {
                    _socketClient.Close();

                    SystemException ex = new SystemException(
                        "Connection attempt to Gateway at " + tcpGatewayIpAddress.ToString()
                        + " failed after " + timeout_ms.ToString() + " ms."
                        );
                    Log.writeException(ex);
                    throw ex;
                }

                // EndConnect completes the asynchronous call and surfaces any error it recorded.
                _socketClient.EndConnect(SocketStatus);

                // Disable TCP connection linger state.
                _socketClient.LingerState.LingerTime = 0;
                // NoDelay sends each short command immediately instead of letting Nagle's
                // algorithm batch it.
                _socketClient.NoDelay = true;

                _streamWriter = new StreamWriter(_socketClient.GetStream(), Encoding.ASCII);
                // AutoFlush makes each Write in Send reach the socket at once, which the reply
                // wait that follows depends on.
                _streamWriter.AutoFlush = true;
                _streamReader = new StreamReader(_socketClient.GetStream(), Encoding.ASCII);

                // The receive thread is a background thread so it does not keep the process alive;
                // it starts only after the streams exist because it reads through _streamReader.
                _thread = new Thread(ReceiveThread); ;
                _thread.IsBackground = true;
                _thread.Start();
            }
            catch (SystemException ex)
            {
                TraceLine_Forced("Connect EXCEPTION: {0}", ex.Message);
                DefaultExceptionHandler.Handle(ex);
                throw;
            }
        }

        public bool IsConnected { get { return _connected; } }
        #endregion


        #region send, send w/ retries & send w/ wait for idle

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        private string Send(string cmdStr, int totalWaitTimeMS)
        {
            if (!_connected)
                return String.Empty;

            // 12 is the length of the "SndCmd32" prefix plus the four count digits, so the count
            // covers the whole framed message: command "I" gives 13 and is sent as
            // "SndCmd320013I".
            int byteTotal = 12 + cmdStr.Length;
            if (totalWaitTimeMS < 10)
                totalWaitTimeMS = 10;

            // Each wait for a chunk may use the full total budget, so a silent device is reported
            // by the chunk timeout rather than the total one.
            int chunkWaitTimeMS = totalWaitTimeMS;

            TraceLine("    Send, command:{0}", cmdStr);

            // byte counts are specified as 4-digit, zero-padded. 
            cmdStr = string.Format("SndCmd32" + "{0:D4}{1}", byteTotal, cmdStr);

            // Discards chunks left from an earlier exchange and resets the event, so they cannot
            // be taken as part of this reply.
            _newDataFIFO.Clear();
            _streamWriter.Write(cmdStr);

            string reply = "";

            //read from the TCP socket until we see the terminating "\r\n*".  Because we haven't
            //implemented full lined based processing.
            DateTime StartTime = DateTime.Now;
            while ((DateTime.Now - StartTime).TotalMilliseconds < totalWaitTimeMS)
            {
                // Block for a chunk's worth of time waiting for data on standard 
                // TCP socket link(s).
                if (_newDataFIFO.NewDataEvent.WaitOne(chunkWaitTimeMS))
                {
                    // Chunks are concatenated because a reply can arrive split across several
                    // socket reads.
                    string chunk = _newDataFIFO.Dequeue();
                    if (IsTracing)
                        TraceLine("    Send, received chunk: {0}", BinaryDumper.DumpCommandString(chunk));
                    reply += chunk;

                    // A reply is complete only when it ends with "\r\n*"; the returned string
                    // includes that terminator and everything before it.
                    if (reply.EndsWith("\r\n*"))
                        return reply;

                }
                else
                    throw new TimeoutException(
                        "Send: chunk time '"
                        + chunkWaitTimeMS + "' exceeded for command '"
                        + cmdStr + "'");
            }
            // Reached when chunks kept arriving but none completed the terminator before the total
            // time ran out.
            throw new TimeoutException(
                    "Send: total time '"
                    + totalWaitTimeMS + "' exceeded for command '"
                    + cmdStr + "'");
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        /// <summary>
        /// Generic Send, like command, but contains logic that will work for most commands
        /// particularly write commands.
        /// </summary>
        private string SendWaitForIdle(string cmdStr, int timeout_ms)
        {
            // Returns the concatenation of the command's reply and the "I" reply; GetRange parses
            // this combined text.
            if (!_connected)
                return "";
            string reply = "";
            try
            {
                TraceLine("  SendWaitForIdle {0} timeout {1} ms", cmdStr, timeout_ms);

                // The command itself gets a fixed 500 ms; only the following "I" exchange uses the
                // caller's timeout.
                reply = Send(cmdStr, 500);

                // Commands ending in "!" (the reset "4!" and the step-size command) get a 400 ms
                // pause before the "I" query.
                if (cmdStr.EndsWith("!"))
                    Thread.Sleep(400);

                reply += Send("I", timeout_ms);
            }
            catch (Exception ex)
            {
                TraceLine_Forced("  SendWaitForIdle EXCEPTION {0}", ex.Message);

                // When the handler returns false the exception is swallowed and whatever reply was
                // gathered so far, possibly empty, is returned.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            return reply;
        }


        public static SocketException FindSocketException(Exception ex)
        {
            try
            {
                // Belt-and-suspenders to avoid infinite loop or stack overflow in case of cycles.
                int ArbitraryInvalidCount = 100;
                // Walks the InnerException chain and returns the first SocketException, giving up
                // after 100 levels; returns null when none is found or the walk itself throws.
                int i = 0;
                while (ex != null && i++ < ArbitraryInvalidCount)
                {
                    SocketException sockEx = ex as SocketException;
                    if (sockEx != null) return sockEx;
                    ex = ex.InnerException;
                }
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        // -------------------------------------------------------------------------------------------------
        #endregion


        #region Dispose & ReceiveThread

        // -------------------------------------------------------------------------------------------------
        public void Dispose()
        {
            TraceLine("Disposing Stepper");

            // The flag is set under the same lock the receive thread holds while enqueuing, so
            // Dispose never flips it in the middle of an enqueue.
            lock (m_disposeLock)
            {
                m_isDisposing = true;
            }
            Thread.Sleep(100);
            // The socket is shut down and closed only when Connect succeeded; a second Dispose
            // skips this block because the client is then null.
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

            if (null != _thread)
            {
                // Runs even when the socket block was skipped, as long as Connect started a
                // thread.
                ThreadHelper.ShutDownThread(_thread, null, _x_slew, _x_slew, true);
            }

            TraceLine("Disposing Stepper Complete");
        }


        /// <summary>
        /// Guards m_isDisposing against an enqueue in progress; the flag is read without the lock
        /// at the top of each receive loop.
        /// </summary>
        private readonly object m_disposeLock = new Object();
        private bool m_isDisposing = false;
        // -------------------------------------------------------------------------------------------------
        private void ReceiveThread()
        {
            try
            {
                Thread.CurrentThread.Name = "StepperSocketReceiveThread";
                TraceLine("StepperSocketReceiveThread started.");

                byte[] rbuf = new byte[RECV_BUF_SIZE];

                // The loop ends when Dispose sets the flag, when the peer closes (a read of 0
                // bytes), on an aborted or reset connection, or when a non-socket exception
                // escapes to the outer handlers.
                while (!m_isDisposing)
                {
                    //NOTE:  The below Read call will intermittently throw a System.ObjectDisposedException
                    //from the System.Net.Sockets.NetworkStream.Read method. Presumably this is due to the NetworkStream being disposed
                    //elsewhere while Read is active. Adding a lock mitigates this condition, but does not take care of it.
                    try
                    {
                        // Reads at most RECV_BUF_SIZE - 1 bytes and blocks until data arrives;
                        // each read becomes one FIFO entry.
                        int n = _streamReader.BaseStream.Read(rbuf, 0, rbuf.Length - 1);
                        if (n == 0)
                            break;
         
                        lock (m_disposeLock)
                        {
                            // ASCII decoding matches the encoding Send writes with.
                            string str = Encoding.ASCII.GetString(rbuf, 0, n);

                            _newDataFIFO.Enqueue(str);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions not caused by a socket error are rethrown to the outer
                        // handlers, which end the thread.
                        SocketException s = FindSocketException(ex);
                        if (s == null)
                            throw;

                        // Interrupted errors pass silently; any other code is traced and logged as
                        // a warning before the check below.
                        if (s.SocketErrorCode != SocketError.Interrupted)
                        {
                            TraceLine_Forced("@Unexpected socket exception code in StepperDevice.ReceiveThread(): " + s.SocketErrorCode);
                            Log.writeIntWrn((NonLocalizableMsg)Msg.L("@Unexpected socket exception code in StepperDevice.ReceiveThread(): " + s.SocketErrorCode));
                        }

                        // I ran into undisposed semaphores in the .NET Synchronization API when these tests
                        // didn't occur, but I didn't encounter an exception at dispose time.
                        if (s.SocketErrorCode == SocketError.ConnectionAborted
                            || s.SocketErrorCode == SocketError.ConnectionReset)
                        {
                            // Aborted and reset connections end the loop; other socket errors,
                            // including Interrupted, retry the read.
                            break;
                        }
                    }
                }
                TraceLine("StepperSocketReceiveThread returns.");
            }
            catch (ThreadInterruptedException)
            {
                // Cute little short-circuit: we get called to shut
                // down the thread and the first thing it does is wait!
            }
            catch (ThreadAbortException)
            {
                // An aborted thread is traced only; the runtime rethrows ThreadAbortException at
                // the end of this catch.
                TraceLine_Forced("StepperSocketReceiveThread ABORTED!");
            }
            catch (Exception ex)
            {
                TraceLine_Forced("StepperSocketReceiveThread ERROR: " + ex.Message);
                // As elsewhere in this class, the exception is rethrown only when the handler
                // returns true; otherwise the thread ends quietly.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        // -------------------------------------------------------------------------------------------------
        #endregion


        #region Private helpers

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        private string ToString(Motor value)
        {
            // Maps a motor to its select command: Focus to "X", Aperture and Zaxis both to "Y",
            // Both to "B"; the aliases in the enum share these values.
            switch (value)
            {
                // cases intentionally share codings
                case Motor.Focus: return "X";
                case Motor.Aperture: return "Y";
                case Motor.Zaxis: return "Y";
                case Motor.Both: return "B";
                default: return "Unknown";
            }
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        private void GoHome(int slew, int timeout_ms)
        {
            // Homing sends a negative slew, e.g. slew 5000 gives "-5000S", and then "0=", each
            // through SendWaitForIdle.
            string cmd = "-" + slew.ToString() + "S";
            SendWaitForIdle(cmd, timeout_ms);
            SendWaitForIdle("0=", timeout_ms);
        }
        #endregion


        #region public  motor controls

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        public void GoHome(Motor motor)
        {
            try
            {
                TraceLine("BEGIN GoHome, motor = {0}", motor);

                // Z-axis homing uses the 30 s timeout and the adjustable _y_slew; the other motors
                // use 10 s and _x_slew. GoHome(Focus) sends "X", "-5000S" and "0=", each followed
                // by an "I" query.
                int timeout_ms = motor == Motor.Zaxis ? zAxis_timeout_ms : default_timeout_ms;
                SendWaitForIdle(ToString(motor), timeout_ms);
                int slew = motor == Motor.Zaxis ? _y_slew : _x_slew;
                string cmd = "-" + slew.ToString() + "S";
                SendWaitForIdle(cmd, timeout_ms);
                SendWaitForIdle("0=", timeout_ms);

                TraceLine("END GoHome {0}", motor);
            }
            catch (Exception ex)
            {
                TraceLine_Forced("GoHome EXCEPTION: {0}", ex.Message);

                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        public int GetRange(Motor motor)
        {
            // Stays -1 when no reply line has three fields or when an exception is handled.
            int range = -1;
            int timeout_ms = motor == Motor.Zaxis ? zAxis_timeout_ms : default_timeout_ms;

            try
            {
                TraceLine("BEGIN GetRange, motor = {0}", motor);

                SendWaitForIdle(ToString(motor), timeout_ms);
                int slew = motor == Motor.Zaxis ? _y_slew : _x_slew;
                // Homes with the negative slew first, then sets the positive slew before asking
                // for the position with "-1?".
                GoHome(slew, timeout_ms);

                string cmd = slew.ToString() + "S";
                SendWaitForIdle(cmd, timeout_ms);

                string response = SendWaitForIdle("-1?", timeout_ms);
                // The combined reply is split into lines; the first line with exactly three
                // comma-separated fields supplies its third field, so a line "a,b,1234" gives
                // 1234. A non-numeric field throws from Convert.ToInt32 and is handled below,
                // leaving -1.
                string[] responses = response.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string r in responses)
                {
                    string[] vals = r.Split(',');
                    if (vals.Length == 3)
                    {
                        range = Convert.ToInt32(vals[2]);
                        break;
                    }
                }

                TraceLine("END GetRange, motor = {0}, range = {1}", motor, range);
            }
            catch (Exception ex)
            {
                TraceLine_Forced("GetRange EXCEPTION: {0}", ex.Message);
                range = -1;

                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }

            return range;
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        public void GotoPosition(Motor motor, int position)
        {
            try
            {
                TraceLine("BEGIN GotoPosition {0} pos={1}", motor, position);

                int timeout_ms = motor == Motor.Zaxis ? zAxis_timeout_ms : default_timeout_ms;
                SendWaitForIdle(ToString(motor), timeout_ms);
                // After the motor select, position 1500 is sent as "1500G".
                string cmd = position.ToString() + "G";
                SendWaitForIdle(cmd, timeout_ms);

                TraceLine("END GotoPosition");
            }
            catch (Exception ex)
            {
                TraceLine_Forced("GotoPosition EXCEPTION: {0}", ex.Message);

                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        public bool Reset()
        {
            TraceLine("BEGIN Reset");

            // The reset command ends in "!", so SendWaitForIdle pauses 400 ms before its idle
            // query; an unconnected device returns an empty reply and so fails the check below.
            string reply = SendWaitForIdle("4!", default_timeout_ms);

            // Success means the combined reply contains the board's identification text.
            bool ok = reply.Contains("Dana Sample");

            if (!ok)
            {
                // The failure is logged only on real hardware; under simulation or forced part
                // simulation it stays silent.
                bool simulated = GuiUtility.IsIntellitrainer() || Environment.SeriesV.Debugging.ForcePartSimulation.On;
                if (!simulated)
                {
                    Log.writeIntErr((NonLocalizableMsg)Msg.L("@Reset failed; maybe not a Dana Sample board."));
                }
            }
            TraceLine("END Reset ({0})", ok ? "OK" : "ERROR");

            return ok;
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        private void EnableLimitSwitches(int limit)
        {
            // Limit 240 is sent as "240T".
            string cmd = limit.ToString() + "T";
            SendWaitForIdle(cmd, default_timeout_ms);
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        private void SetStepSize(int step, int timeout_ms)
        {
            // Step size applies to the motor selected by "Y" and ends in "!", so it also gets the
            // 400 ms pause.
            SendWaitForIdle(ToString(Motor.Zaxis), timeout_ms);
            string cmd = step.ToString() + "!";
            SendWaitForIdle(cmd, timeout_ms);
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        private void SetZAxisCurrentLevel_mA(int current_mA, int timeout_ms)
        {
            TraceLine("BEGIN Set z-axis current to " + current_mA + "mA");

            SendWaitForIdle(ToString(Motor.Zaxis), timeout_ms);
            // Current is sent in milliamps followed by "H": 900 becomes "900H".
            string cmd = current_mA.ToString() + "H";
            SendWaitForIdle(cmd, timeout_ms);

            TraceLine("END Set z-axis current");
        }

        // ---------------------------------------------------------------------------
        //
        // ---------------------------------------------------------------------------
        private void SetYSlew(int slew)
        {
            // Only stores the value; it takes effect when GoHome or GetRange next homes the
            // Z-axis.
            _y_slew = slew;
        }


        // ---------------------------------------------------------------------------
        //  Returns false on unrecoverable error, else true.
        // ---------------------------------------------------------------------------
        public bool Init()
        {
            // The result is only Reset's outcome: later steps do not change it, and if an
            // exception is swallowed after Reset it still returns what Reset gave.
            bool status = false;
            try
            {
                TraceLine("BEGIN Init");

                status = Reset();
                EnableLimitSwitches(_limit);
                SetZAxisCurrentLevel_mA(_current_mA, default_timeout_ms);
                TraceLine("END Init ({0})", status ? "OK" : "ERROR");
            }
            catch (Exception ex)
            {
                TraceLine_Forced("Init EXCEPTION: {0}", ex.Message);
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            return status;
        }

        // ---------------------------------------------------------------------------
        //  Presumed to be initialized in same way.
        // ---------------------------------------------------------------------------
        public void InitZaxis(int step, int current, int slew, int limit)
        {
            try
            {
                TraceLine("BEGIN InitZAxis step = {0}, current = {1}, slew = {2}, limit = {3}",
                    step, current, slew, limit);

                // Same order as Init with a step-size command inserted and the slew stored last;
                // the Reset result is only traced, not returned.
                bool status = Reset();
                SetStepSize(step, zAxis_timeout_ms);
                EnableLimitSwitches(limit);
                SetZAxisCurrentLevel_mA(current, zAxis_timeout_ms);
                SetYSlew(slew);
                TraceLine("END InitZAxis ({0})", status ? "OK" : "ERROR");
            }
            catch (Exception ex)
            {
                TraceLine_Forced("InitZAxis EXCEPTION: {0}", ex.Message);
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        #endregion


        // Momentarily switch back to ManualHardware until non-trivial change
        // is desired..
        // -------------------------------------------------------------------------------------------------
        static private bool IsTracing
        {
            get { return Tracing.FlagsSet(TracingFlags.ManualHardware); }
        }

        static private void TraceLine(string fmt, params object[] args)
        {
            // Ordinary tracing is gated on the ManualHardware flag.
            TraceLine(TracingFlags.ManualHardware, fmt, args);
        }

        static private void TraceLine_Forced(string fmt, params object[] args)
        {
            // long.MaxValue serves as a marker that the overload below always lets through.
            TraceLine((TracingFlags)long.MaxValue, fmt, args);
        }

        // -------------------------------------------------------------------------------------------------
        static private void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags)
                    // Forced tracing (only) as defined above.
                    || (long)flags == long.MaxValue)
                DebugOut.TraceLine("Stepper Device", fmt, args);
        }
    }
}

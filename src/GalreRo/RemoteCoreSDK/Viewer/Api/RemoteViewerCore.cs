/*
 * Runs one remote frame buffer session. Start spawns a background thread whose Run connects,
 * negotiates version and security, exchanges init messages and then reads server messages until it
 * is stopped or fails, raising events and writing pixels into the supplied buffer. Each finished
 * update triggers the next update request, and settings changed mid-session are resent between
 * updates. Caller-thread methods flip flags or send messages under the same lock the session
 * thread writes with. An instance runs once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace GalreRo.RemoteCoreSDK.Viewer.Api
{
    /// <summary>
    /// The viewer core behind ViewerCore: one RFB session (RFC 6143) on its own thread. It reads
    /// the server's messages into the local 32-bit frame buffer and reports them through the
    /// events adapter; key, pointer and clipboard messages are sent from the caller's thread.
    /// Decodes Raw and CopyRect, so a preferred encoding other than Raw is not asked for;
    /// security None, VNC authentication and, when enabled, Tight security without tunnels.
    /// </summary>
    public sealed class RemoteViewerCore
    {
        /// <summary>
        /// Encoding numbers are sent on the wire as big-endian U32. The negative ones are
        /// pseudo-encodings that carry no pixels and go out as two's complement, so -223 is sent as
        /// 0xFFFFFF21.
        /// </summary>
        private const int EncodingRaw = 0;
        private const int EncodingCopyRect = 1;
        private const int EncodingDesktopSize = -223;
        private const int EncodingRichCursor = -239;

        private readonly CppCoreEventsAdapter m_events;
        private readonly CppSyncVncAuthHandler m_authHandler;
        private readonly CppLogger m_logger;
        private readonly IBitmapBuffer m_frameBuffer;
        /// <summary>
        /// Guards every write, so a key or pointer message from the caller's thread cannot land
        /// inside an update request or handshake reply from the session thread.
        /// </summary>
        private readonly object m_writeLock = new object();

        private Thread m_thread;
        private Stream m_stream;
        private volatile bool m_stopped;
        /// <summary>
        /// True from the end of the init exchange until Run finishes; Send drops every message
        /// while it is false.
        /// </summary>
        private volatile bool m_established;
        /// <summary>
        /// Set by AuthError so that Run does not report the same failure again as an Error event.
        /// </summary>
        private bool m_authErrorRaised;
        private string m_protocol = string.Empty;
        private string m_desktopName = string.Empty;

        private EncodingTypes m_preferredEncoding = EncodingTypes.EncodingTypeRaw;
        private bool m_allowCopyRect = true;
        /// <summary>
        /// A negative value, as the initial -1, keeps the quality or compression pseudo-encoding
        /// out of the list.
        /// </summary>
        private int m_jpegQuality = -1;
        private int m_compressionLevel = -1;
        private bool m_cursorShapeUpdates;
        private bool m_ignoreCursorShapeUpdates;
        private int m_deferMilliseconds;
        private bool m_forceFullUpdates;
        private bool m_tightSecurity;
        private BppType m_bppType = BppType.Bpp32;
        /// <summary>
        /// The three flags mean the following. m_updating decides whether a finished update
        /// triggers the next request. m_requestPending means a request was sent whose update has
        /// not finished. m_settingsChanged means the settings must be resent after the current
        /// update.
        /// </summary>
        private volatile bool m_updating = true;
        private volatile bool m_requestPending;
        private volatile bool m_settingsChanged;

        // The pixel format the server was last asked for.
        private int m_bytesPerPixel;
        private int m_redMax, m_greenMax, m_blueMax, m_redShift, m_greenShift, m_blueShift;

        public RemoteViewerCore(CppCoreEventsAdapter events, CppSyncVncAuthHandler authHandler, CppLogger logger, IBitmapBuffer frameBuffer)
        {
            m_events = events;
            m_authHandler = authHandler;
            m_logger = logger;
            m_frameBuffer = frameBuffer;
        }

        public bool WasStarted
        {
            get { return m_thread != null; }
        }

        public string ProtocolString
        {
            get { return m_protocol; }
        }

        public string DesktopName
        {
            get { return m_desktopName; }
        }

        /// <summary>
        /// Starts the session thread; connect opens the stream on that thread, so a failed
        /// connection is reported through the Error event.
        /// </summary>
        public void Start(Func<Stream> connect, bool sharedFlag)
        {
            // The thread field is never reset, so a second Start always throws, even after the
            // session ended.
            if (m_thread != null)
            {
                throw new ViewerCoreException("The viewer core was already started.");
            }
            m_thread = new Thread(() => Run(connect, sharedFlag));
            m_thread.IsBackground = true;
            m_thread.Name = "RemoteViewerCore";
            m_thread.Start();
        }

        public void Stop()
        {
            // Closing the stream makes the session thread's blocked read fail or return zero
            // bytes. Run then treats the resulting exception as a stop, because m_stopped is
            // already true.
            m_stopped = true;
            Stream stream = m_stream;
            if (stream != null)
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Must not be called from an event handler: handlers run on the session thread, and Join
        /// would wait for itself. Returns at once if Start was never called.
        /// </summary>
        public void WaitTermination()
        {
            if (m_thread != null)
            {
                m_thread.Join();
            }
        }

        #region Settings

        public void SetPreferredEncoding(EncodingTypes encodingType)
        {
            m_preferredEncoding = encodingType;
            SettingsChanged();
        }

        public void AllowCopyRect(bool allow)
        {
            m_allowCopyRect = allow;
            SettingsChanged();
        }

        public void SetJpegQualityLevel(JpegQualityLevel level)
        {
            m_jpegQuality = (int)level;
            SettingsChanged();
        }

        public void SetCompressionLevel(CompressionLevel level)
        {
            m_compressionLevel = (int)level;
            SettingsChanged();
        }

        public void EnableCursorShapeUpdates(bool enabled)
        {
            m_cursorShapeUpdates = enabled;
            SettingsChanged();
        }

        public void IgnoreCursorShapeUpdates(bool ignored)
        {
            m_ignoreCursorShapeUpdates = ignored;
            SettingsChanged();
        }

        /// <summary>
        /// Needs no resend: this value and the force flag below are read each time a finished
        /// update leads to the next request.
        /// </summary>
        public void DeferUpdateRequests(int milliseconds)
        {
            m_deferMilliseconds = milliseconds;
        }

        public void ForceFullUpdateRequests(bool forceUpdate)
        {
            m_forceFullUpdates = forceUpdate;
        }

        public void SetPixelFormat(BppType format)
        {
            m_bppType = format;
            SettingsChanged();
        }

        /// <summary>
        /// Only matters until the handshake reads it.
        /// </summary>
        public void SetTightSecurityEnabled(bool enabled)
        {
            m_tightSecurity = enabled;
        }

        /// <summary>
        /// A running session sends the new settings before its next update request.
        /// </summary>
        private void SettingsChanged()
        {
            // Before establishment the init exchange sends the current settings anyway, so the
            // flag stays false. Afterwards it makes the next finished update send the pixel
            // format, the encodings and a full request.
            m_settingsChanged = m_established;
        }

        #endregion

        #region Client messages

        public void StopUpdating()
        {
            // A request already pending still completes; only the follow-up request is skipped.
            m_updating = false;
        }

        public void ResumeUpdating()
        {
            m_updating = true;
            // If a request is still pending, its completion sends the next one, so sending another
            // here would put two requests in flight.
            if (m_established && !m_requestPending)
            {
                SendUpdateRequest(!m_forceFullUpdates);
            }
        }

        public void RefreshFrameBuffer()
        {
            if (m_established)
            {
                // Sent even while a request is pending, and always non-incremental, so the whole
                // screen comes back.
                SendUpdateRequest(false);
            }
        }

        public void SendKeyboardEvent(bool downFlag, uint key)
        {
            // Layout: type 4, the down flag, two padding bytes, then the key as a big-endian U32
            // at offset 4.
            byte[] message = new byte[8];
            message[0] = 4;
            message[1] = (byte)(downFlag ? 1 : 0);
            PutU32(message, 4, key);
            Send(message);
        }

        public void SendPointerEvent(byte buttonMask, int x, int y)
        {
            byte[] message = new byte[6];
            message[0] = 5;
            message[1] = buttonMask;
            // Negative positions are clamped to 0, because the wire carries unsigned 16-bit
            // coordinates.
            PutU16(message, 2, Math.Max(0, x));
            PutU16(message, 4, Math.Max(0, y));
            Send(message);
        }

        public void SendCutTextEvent(string cutText)
        {
            // Text is encoded as Latin-1, so characters outside it get the encoder's replacement,
            // and null is sent as empty text.
            byte[] text = Encoding.GetEncoding("ISO-8859-1").GetBytes(cutText ?? string.Empty);
            byte[] message = new byte[8 + text.Length];
            message[0] = 6;
            PutU32(message, 4, (uint)text.Length);
            Array.Copy(text, 0, message, 8, text.Length);
            Send(message);
        }

        private void SendUpdateRequest(bool incremental)
        {
            // Bytes 2 to 5 stay zero, so the request always covers the whole buffer from 0,0. For
            // example, an 800x600 buffer puts 0x0320 at offset 6 and 0x0258 at offset 8.
            byte[] message = new byte[10];
            message[0] = 3;
            message[1] = (byte)(incremental ? 1 : 0);
            PutU16(message, 6, m_frameBuffer.Width);
            PutU16(message, 8, m_frameBuffer.Height);
            // Marked pending before the write. Otherwise, when a caller thread sends the request,
            // the session thread could read the whole update and clear the flag before it is set,
            // leaving it stuck true.
            m_requestPending = true;
            Send(message);
        }

        private void SendPixelFormat()
        {
            // Bpp32 matches the local buffer (blue, green, red, pad in memory); 8 and 6 bit
            // depths are widened to it as they arrive.
            int bits = 8, depth, max, redShift, greenShift, blueShift;
            int blueMax;
            switch (m_bppType)
            {
                // Bpp8 uses 3 red bits at shift 0, 3 green at shift 3 and 2 blue at shift 6; Bpp6
                // uses 2 bits each, red at 4, green at 2, blue at 0. Both use one byte per pixel,
                // and any other value gets 24-bit colour in 32-bit pixels.
                case BppType.Bpp8:
                    depth = 8; max = 7; blueMax = 3; redShift = 0; greenShift = 3; blueShift = 6;
                    break;
                case BppType.Bpp6:
                    depth = 6; max = 3; blueMax = 3; redShift = 4; greenShift = 2; blueShift = 0;
                    break;
                default:
                    bits = 32; depth = 24; max = 255; blueMax = 255; redShift = 16; greenShift = 8; blueShift = 0;
                    break;
            }
            byte[] message = new byte[20];
            message[0] = 0;
            message[4] = (byte)bits;
            message[5] = (byte)depth;
            // Byte 6 is the big-endian flag, 0 here, so multi-byte pixels arrive little-endian.
            // Byte 7 asks for true colour, which is why colour map messages are skipped.
            message[6] = 0;
            message[7] = 1;
            PutU16(message, 8, max);
            PutU16(message, 10, max);
            PutU16(message, 12, blueMax);
            message[14] = (byte)redShift;
            message[15] = (byte)greenShift;
            message[16] = (byte)blueShift;
            // Kept because decoding uses these values to size Raw data and to widen one-byte
            // pixels.
            m_bytesPerPixel = bits / 8;
            m_redMax = max; m_greenMax = max; m_blueMax = blueMax;
            m_redShift = redShift; m_greenShift = greenShift; m_blueShift = blueShift;
            Send(message);
        }

        private void SendEncodings()
        {
            if (m_preferredEncoding != EncodingTypes.EncodingTypeRaw)
            {
                m_logger.info("Preferred encoding " + m_preferredEncoding + " is not decoded here; Raw is asked for.");
            }
            List<int> encodings = new List<int>();
            encodings.Add(EncodingRaw);
            if (m_allowCopyRect)
            {
                // Inserted at the front because the list is in order of preference, so CopyRect is
                // preferred over Raw.
                encodings.Insert(0, EncodingCopyRect);
            }
            encodings.Add(EncodingDesktopSize);
            if (m_cursorShapeUpdates && !m_ignoreCursorShapeUpdates)
            {
                encodings.Add(EncodingRichCursor);
            }
            if (m_jpegQuality >= 0)
            {
                // Levels are offsets from -32 and -256: quality level 5 goes out as -27, and
                // compression level 9 as -247.
                encodings.Add(-32 + m_jpegQuality);
            }
            if (m_compressionLevel >= 0)
            {
                encodings.Add(-256 + m_compressionLevel);
            }
            // Layout: type 2, one padding byte, the count at offset 2, then one U32 per encoding;
            // four encodings make a 20-byte message.
            byte[] message = new byte[4 + 4 * encodings.Count];
            message[0] = 2;
            PutU16(message, 2, encodings.Count);
            for (int i = 0; i < encodings.Count; i++)
            {
                PutU32(message, 4 + 4 * i, (uint)encodings[i]);
            }
            Send(message);
        }

        private void Send(byte[] message)
        {
            Stream stream = m_stream;
            // Input sent before the session is established, or after it ends, is dropped silently.
            // The handshake writes through Write, which skips this check.
            if (stream == null || !m_established)
            {
                return;
            }
            lock (m_writeLock)
            {
                stream.Write(message, 0, message.Length);
                stream.Flush();
            }
        }

        #endregion

        #region Session

        private void Run(Func<Stream> connect, bool sharedFlag)
        {
            bool connected = false;
            string reason = "The connection was closed.";
            try
            {
                // connect runs on this thread, so a slow or failing connection never blocks the
                // caller of Start.
                m_stream = connect();
                // Stop during connect found no stream to close, so the new stream is closed here
                // instead.
                if (m_stopped)
                {
                    m_stream.Close();
                    return;
                }
                // From here on the finally block reports Disconnected; a failed connect raises
                // only Error.
                connected = true;
                m_events.onConnected();
                bool tightCapabilities = Handshake();
                Initialise(sharedFlag, tightCapabilities);
                while (!m_stopped)
                {
                    ReadServerMessage();
                }
            }
            catch (Exception ex)
            {
                // After a stop, the failed read is expected, so it becomes a plain reason rather
                // than an Error event.
                reason = m_stopped ? "The viewer stopped the session." : ex.Message;
                if (!m_stopped)
                {
                    m_logger.error(ex.ToString());
                    if (!m_authErrorRaised)
                    {
                        m_events.onError(ex.Message);
                    }
                }
            }
            finally
            {
                m_established = false;
                if (m_stream != null)
                {
                    m_stream.Close();
                }
                if (connected)
                {
                    m_events.onDisconnected(reason);
                }
            }
        }

        /// <summary>
        /// Version and security; true when Tight security was chosen, whose server init carries
        /// capability lists.
        /// </summary>
        private bool Handshake()
        {
            // The twelve bytes look like "RFB 003.008" plus a newline: characters 4 to 6 hold the
            // major version and 8 to 10 the minor.
            string serverVersion = Encoding.ASCII.GetString(ReadBytes(12));
            m_logger.info("Server protocol " + serverVersion.Trim());
            int major, minor;
            if (!serverVersion.StartsWith("RFB ") || !int.TryParse(serverVersion.Substring(4, 3), out major)
                || !int.TryParse(serverVersion.Substring(8, 3), out minor) || major < 3 || (major == 3 && minor < 3))
            {
                throw new ViewerCoreException("Not an RFB server: " + serverVersion.Trim());
            }
            // Versions above 3.8 are answered as 3.8, and unlisted 3.x versions as 3.3. For
            // example, 003.889 becomes 3.8, 003.005 becomes 3.3, and 004.001 becomes 3.8.
            if (major > 3 || minor > 8)
            {
                minor = 8;
            }
            else if (minor != 7 && minor != 8)
            {
                minor = 3;
            }
            m_protocol = string.Format("RFB 003.00{0}", minor);
            Write(Encoding.ASCII.GetBytes(m_protocol + "\n"));

            int securityType;
            // In 3.3 the server alone picks the type and sends it as a U32; 0 means failure and is
            // followed by a length-prefixed reason.
            if (minor == 3)
            {
                securityType = (int)ReadU32();
                if (securityType == 0)
                {
                    throw new ViewerCoreException(ReadReason());
                }
            }
            else
            {
                int count = ReadByte();
                if (count == 0)
                {
                    throw new ViewerCoreException(ReadReason());
                }
                List<byte> types = new List<byte>(ReadBytes(count));
                // Preference: Tight when enabled and offered, then None (1), then VNC
                // authentication (2), so None wins whenever the server allows it.
                if (m_tightSecurity && types.Contains(16)) securityType = 16;
                else if (types.Contains(1)) securityType = 1;
                else if (types.Contains(2)) securityType = 2;
                else
                {
                    throw AuthError(AuthErrorType.AuthUnknownType, "No supported security type.");
                }
                Write(new byte[] { (byte)securityType });
            }

            bool tight = securityType == 16;
            int authType = tight ? TightSecurity() : securityType;
            if (authType == 2)
            {
                VncAuthentication();
            }
            else if (authType != 1)
            {
                throw AuthError(AuthErrorType.AuthUnknownType, "Unknown security type " + authType + ".");
            }

            // A security result always follows in 3.8, and in earlier versions only after VNC
            // authentication, so 3.7 with None has none. Only in 3.8 does a non-zero result carry
            // a reason.
            if (minor >= 8 || authType == 2)
            {
                if (ReadU32() != 0)
                {
                    throw AuthError(AuthErrorType.AuthError, minor >= 8 ? ReadReason() : "Authentication failed.");
                }
            }
            return tight;
        }

        /// <summary>
        /// Tight security: no tunnel, then None or VNC authentication from the server's list.
        /// </summary>
        private int TightSecurity()
        {
            uint tunnels = ReadU32();
            if (tunnels > 0)
            {
                // Each tunnel capability is 16 bytes and is skipped; the four zero bytes answer
                // with tunnel code 0.
                ReadBytes((int)tunnels * 16);
                Write(new byte[4]);
            }
            uint authCount = ReadU32();
            if (authCount == 0)
            {
                // An empty list means no authentication, handled like None.
                return 1;
            }
            List<int> codes = new List<int>();
            for (int i = 0; i < authCount; i++)
            {
                codes.Add((int)ReadU32());
                // Each entry is a U32 code followed by 12 more bytes, which are skipped.
                ReadBytes(12);
            }
            int chosen = codes.Contains(1) ? 1 : codes.Contains(2) ? 2 : 0;
            if (chosen == 0)
            {
                throw AuthError(AuthErrorType.AuthUnknownType, "No supported Tight authentication.");
            }
            byte[] reply = new byte[4];
            PutU32(reply, 0, (uint)chosen);
            Write(reply);
            return chosen;
        }

        /// <summary>
        /// Encrypts the server's challenge with DES, the key being the password's first eight
        /// bytes with the bits of each byte reversed.
        /// </summary>
        private void VncAuthentication()
        {
            byte[] challenge = ReadBytes(16);
            string password = m_authHandler.getPassword();
            if (password == null)
            {
                throw AuthError(AuthErrorType.AuthCanceled, "No password was given.");
            }
            byte[] key = new byte[8];
            byte[] passwordBytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(password);
            // Only the first eight bytes count, and each is bit-reversed. For example, 'a' is 0x61
            // (01100001) and becomes 10000110, which is 0x86.
            for (int i = 0; i < 8 && i < passwordBytes.Length; i++)
            {
                byte b = passwordBytes[i], reversed = 0;
                for (int bit = 0; bit < 8; bit++)
                {
                    reversed |= (byte)(((b >> bit) & 1) << (7 - bit));
                }
                key[i] = reversed;
            }
            using (DES des = DES.Create())
            {
                // ECB without padding turns the 16-byte challenge into exactly two 8-byte blocks;
                // no IV is used in this mode.
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.None;
                using (ICryptoTransform encryptor = des.CreateEncryptor(key, null))
                {
                    Write(encryptor.TransformFinalBlock(challenge, 0, 16));
                }
            }
        }

        /// <summary>
        /// Raises AuthError at once and returns the exception for the caller to throw, setting the
        /// flag that keeps Run from also raising Error.
        /// </summary>
        private ViewerCoreException AuthError(AuthErrorType type, string message)
        {
            m_authErrorRaised = true;
            m_events.onAuthError(type, message);
            return new ViewerCoreException(message);
        }

        private void Initialise(bool sharedFlag, bool tightCapabilities)
        {
            // Writes the shared flag, then reads the server init: width, height, the server's
            // 16-byte pixel format (skipped, because the client sets its own) and the
            // length-prefixed name.
            Write(new byte[] { (byte)(sharedFlag ? 1 : 0) });
            int width = ReadU16();
            int height = ReadU16();
            ReadBytes(16);
            m_desktopName = Encoding.UTF8.GetString(ReadBytes((int)ReadU32()));
            if (tightCapabilities)
            {
                // Tight adds three U16 counts and a U16 pad, then 16 bytes per capability; counts
                // of 2, 3 and 4 skip 144 bytes.
                int capabilities = ReadU16() + ReadU16() + ReadU16();
                ReadU16();
                ReadBytes(capabilities * 16);
            }
            // The buffer is sized before m_established is set. m_established must be set before
            // the three sends, because Send drops everything until then.
            ResizeFrameBuffer(width, height);
            m_established = true;
            m_events.onEstablished();
            SendPixelFormat();
            SendEncodings();
            SendUpdateRequest(false);
        }

        private void ResizeFrameBuffer(int width, int height)
        {
            m_frameBuffer.SetProperties(width, height, 32);
            m_events.onFrameBufferPropChange(width, height, PixelFormat.Format32bppRgb);
        }

        private void ReadServerMessage()
        {
            int type = ReadByte();
            switch (type)
            {
                case 0:
                    ReadFrameBufferUpdate();
                    break;
                case 1:
                    // Colour map entries: only true colour is asked for, so they are skipped.
                    ReadByte();
                    ReadU16();
                    ReadBytes(ReadU16() * 6);
                    break;
                case 2:
                    m_events.onBell();
                    break;
                case 3:
                    ReadBytes(3);
                    m_events.onCutText(Encoding.GetEncoding("ISO-8859-1").GetString(ReadBytes((int)ReadU32())));
                    break;
                default:
                    // Any other message type has an unknown length and cannot be skipped, so the
                    // session ends.
                    throw new ViewerCoreException("Unknown server message type " + type + ".");
            }
        }

        private void ReadFrameBufferUpdate()
        {
            ReadByte();
            int count = ReadU16();
            for (int i = 0; i < count; i++)
            {
                // C# evaluates arguments left to right, so the four reads come out as x, y, width
                // and height, in wire order.
                Rectangle rect = new Rectangle(ReadU16(), ReadU16(), ReadU16(), ReadU16());
                int encoding = (int)ReadU32();
                switch (encoding)
                {
                    case EncodingRaw:
                        // Raw data is width times height times the pixel size: a 100x50 rectangle
                        // in Bpp8 is 5000 bytes, widened to 20000.
                        WritePixels(rect, ToLocalPixels(ReadBytes(rect.Width * rect.Height * m_bytesPerPixel)));
                        break;
                    case EncodingCopyRect:
                        int sourceX = ReadU16();
                        int sourceY = ReadU16();
                        // The whole source is copied out before writing, so an overlapping source
                        // never yields pixels this rectangle has already changed.
                        WritePixels(rect, ReadLocalPixels(new Rectangle(sourceX, sourceY, rect.Width, rect.Height)));
                        break;
                    case EncodingDesktopSize:
                        ResizeFrameBuffer(rect.Width, rect.Height);
                        // Pseudo-rectangles carry no pixels, so continue skips the update event; a
                        // desktop size change resizes the buffer and reports that instead.
                        continue;
                    case EncodingRichCursor:
                        // Skips the pixels plus a mask of (width + 7) / 8 bytes per row. For
                        // example, an 18x18 cursor at 32 bits takes 1296 + 54 = 1350 bytes.
                        ReadBytes(rect.Width * rect.Height * m_bytesPerPixel + (rect.Width + 7) / 8 * rect.Height);
                        continue;
                    default:
                        throw new ViewerCoreException("Unsupported encoding " + encoding + ".");
                }
                if (!rect.IsEmpty)
                {
                    m_events.onFrameBufferUpdate(m_frameBuffer, rect);
                }
            }
            // Cleared only after every rectangle is read, so ResumeUpdating cannot add a second
            // request while this update is still being read.
            m_requestPending = false;
            // Settings go out between updates, followed by a non-incremental request, so the whole
            // screen arrives with the new settings.
            if (m_settingsChanged)
            {
                m_settingsChanged = false;
                SendPixelFormat();
                SendEncodings();
                SendUpdateRequest(false);
            }
            else if (m_updating)
            {
                if (m_deferMilliseconds > 0)
                {
                    // The sleep runs on the session thread, so bell and clipboard messages wait as
                    // well.
                    Thread.Sleep(m_deferMilliseconds);
                }
                SendUpdateRequest(!m_forceFullUpdates);
            }
        }

        private byte[] ToLocalPixels(byte[] serverPixels)
        {
            // Four-byte pixels already match the local layout; otherwise each byte is one server
            // pixel.
            if (m_bytesPerPixel == 4)
            {
                return serverPixels;
            }
            int[] pixels = new int[serverPixels.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = ToRgb(serverPixels[i]);
            }
            byte[] bytes = new byte[pixels.Length * 4];
            // The ints are copied in machine byte order, so on little-endian hardware 0x00RRGGBB
            // lands as blue, green, red, zero.
            Buffer.BlockCopy(pixels, 0, bytes, 0, bytes.Length);
            return bytes;
        }

        private int ToRgb(int pixel)
        {
            // Each field is masked and scaled to 0..255. For example, Bpp8 pixel 0xD5 gives red 5
            // * 255 / 7 = 182, green 2 * 255 / 7 = 72 and blue 3 * 255 / 3 = 255.
            int red = ((pixel >> m_redShift) & m_redMax) * 255 / m_redMax;
            int green = ((pixel >> m_greenShift) & m_greenMax) * 255 / m_greenMax;
            int blue = ((pixel >> m_blueShift) & m_blueMax) * 255 / m_blueMax;
            return (red << 16) | (green << 8) | blue;
        }

        private byte[] ReadLocalPixels(Rectangle rect)
        {
            byte[] bytes = new byte[rect.Width * rect.Height * 4];
            for (int row = 0; row < rect.Height; row++)
            {
                // Rows are copied one at a time because the stride is the full buffer width. In an
                // 800-wide buffer, row 0 of a rectangle at 10,5 starts at byte (5 * 800 + 10) * 4
                // = 16040.
                Marshal.Copy(m_frameBuffer.Buffer + ((rect.Y + row) * m_frameBuffer.Width + rect.X) * 4, bytes, row * rect.Width * 4, rect.Width * 4);
            }
            return bytes;
        }

        private void WritePixels(Rectangle rect, byte[] pixels)
        {
            // Pinned so the array cannot move while the buffer reads from its address; the finally
            // block releases the pin even if the write throws.
            GCHandle handle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
            try
            {
                m_frameBuffer.WritePixels(rect, handle.AddrOfPinnedObject());
            }
            finally
            {
                handle.Free();
            }
        }

        #endregion

        #region Stream helpers

        private void Write(byte[] data)
        {
            lock (m_writeLock)
            {
                m_stream.Write(data, 0, data.Length);
                m_stream.Flush();
            }
        }

        private byte[] ReadBytes(int count)
        {
            byte[] data = new byte[count];
            int read = 0;
            while (read < count)
            {
                // Read may return fewer bytes than asked, so the loop keeps reading; zero means
                // the peer closed the stream.
                int n = m_stream.Read(data, read, count - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException("The server closed the connection.");
                }
                read += n;
            }
            return data;
        }

        private int ReadByte()
        {
            return ReadBytes(1)[0];
        }

        private int ReadU16()
        {
            byte[] b = ReadBytes(2);
            // Big-endian: the bytes 0x03 and 0x20 give 800.
            return (b[0] << 8) | b[1];
        }

        private uint ReadU32()
        {
            byte[] b = ReadBytes(4);
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }

        private string ReadReason()
        {
            return Encoding.ASCII.GetString(ReadBytes((int)ReadU32()));
        }

        private static void PutU16(byte[] data, int offset, int value)
        {
            // Writes the low 16 bits big-endian; any higher bits are dropped.
            data[offset] = (byte)(value >> 8);
            data[offset + 1] = (byte)value;
        }

        private static void PutU32(byte[] data, int offset, uint value)
        {
            data[offset] = (byte)(value >> 24);
            data[offset + 1] = (byte)(value >> 16);
            data[offset + 2] = (byte)(value >> 8);
            data[offset + 3] = (byte)value;
        }

        #endregion
    }
}

/*
 * Talks to the unit over a TCP setup channel using 16-byte command headers whose last byte makes
 * all 16 bytes sum to zero modulo 256, sometimes followed by a Pack = 1 struct and a 4-byte CRC.
 * Headers are either copied from a named table, which getCommand loads on first use, or built
 * field by field by BuildGenericCommand and SendGenericCommand. Get methods size _recvBuffer and
 * call SendCommandReceiveData, which sends the header and decodes the struct found after the
 * unit's 16-byte echo. Set methods size _xmitBuffer, put the header in it and let
 * SendCommandAndData add the struct and CRC. Both paths end in sendReceive, which holds
 * lockT4kTransfers while it writes, waits 500 ms and reads, and reports success only when the
 * echoed header matches; _xmitBuffer and _recvBuffer are instance fields reused by every call, so
 * each must be sized just before the send that uses it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;
using System.ServiceProcess;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Misc.Exceptions;

namespace T4K
{
    public partial class TalleLixT4Kcomm
    {
        /// <summary>
        /// Selects the branch of GetSetWorkingProductType. GetData sends a header with byte 4 set
        /// to 1 and byte 5 set to 0, then decodes the struct from the reply. SetData swaps those
        /// two bytes and sends the caller's struct after the header, with a CRC.
        /// </summary>
        public enum getOrSet { GetData, SetData };

        /// <summary>
        /// Passed down to sendReceive, where only expectEcho can produce a true result.
        /// SetClockData, SendGenericCommand and SendOutputBuffer pass noEchoExpected, so their
        /// return values cannot report success. The other Get, Set and action helpers pass
        /// expectEcho.
        /// </summary>
        public enum expectCmdEcho { expectEcho, noEchoExpected };

        /// <summary>
        /// Tells SendCommandReceiveData whether four CRC bytes follow the struct in the reply.
        /// needit adds 4 to the number of bytes requested, so a Get method that passes it must also
        /// have made _recvBuffer 4 bytes larger; the needit callers do this with their "+ 4".
        /// </summary>
        private enum needChecksum { needit, dontneedit };

        /// <summary>
        /// Chooses the port bit that SendStreamingCommand ORs into each running DC channel.
        /// streamToSerial1 adds StreamaingBitForStreamBinaryToSerialPort1 (0x00020000), and the
        /// other value adds StreamingBitForStreamingCharsSerialPort2 (0x00010000). Channels being
        /// stopped get no port bit with either value.
        /// </summary>
        public enum streamToSerialOutput { streamToSerial1, streamToSerial2 };

        /// <summary>
        /// Values start at 2 and match the category byte used by the rejecter commands; Rejecter_2
        /// = 3 and Rejecter_3 = 4.
        /// </summary>
        public enum whichRejecter { Rejecter_1 = 2, Rejecter_2, Rejecter_3 };

        #region variable declarations

        /// <summary>
        /// Turns on verbose tracing: call names, hex dumps of outgoing headers and table lookups.
        /// It changes only what is written to Trace or Debug; the bytes sent and the results
        /// returned are the same with it on or off.
        /// </summary>
        public bool diagShowCalls = false;
        /// <summary>
        /// Turns on shorter one-line traces in several methods. SetDiagnostics sets it together
        /// with diagShowCalls, so setting this field directly is the way to get summary lines
        /// without the hex dumps.
        /// </summary>
        public bool diagShowSummary = false;
        #region system constants
        /// <summary>
        /// Every command header is 16 bytes, with the zero-sum checksum in byte 15.
        /// </summary>
        private const int COMMAND_SIZE = 16;
        /// <summary>
        /// Length in bytes of the controller's general text field (GeneralTextField holds it less
        /// its 32-byte header, as Int32s).
        /// </summary>
        private const int EEP_TEXT_FIELD_LEN = 160;

        /// <summary>The first count bytes as hex pairs ("0A 1F ..."), for the diagnostic output.</summary>
        private static string GetHexStringOfByteArray(byte[] bytes, int count)
        {
            // Clamping to the array length lets a caller ask for 16 bytes from a shorter array
            // without BitConverter throwing.
            int n = Math.Min(count, bytes.Length);
            // BitConverter.ToString separates bytes with '-'; replacing the dash gives the
            // space-separated form used in the trace lines.
            return BitConverter.ToString(bytes, 0, n).Replace('-', ' ');
        }

        /// <summary>
        /// Stream-control codes written into the A word of each channel in DataWaveAlarmStreaming.
        /// </summary>
        public const uint StreamingRun = 0x55AA;
        /// <summary>
        /// All three control codes fit in the low 16 bits of a word, so the port-selection bits
        /// above them can be ORed into the same word without changing the code.
        /// </summary>
        public const uint StreamingPause = 0xAA55;
        public const uint StreamingClear = 0x5A5A;

        /// <summary>
        /// Port-selection bits ORed into a running channel's A word, above the 16-bit run code.
        /// </summary>
        public const uint StreamingBitForStreamingCharsSerialPort2 = 0x00010000;
        /// <summary>
        /// Each port constant is a single distinct bit (16, 17 and 18), so they can be combined
        /// with OR and do not overlap the 16-bit control code. SendStreamingCommand adds this one
        /// when streamToSerial1 is chosen.
        /// </summary>
        public const uint StreamaingBitForStreamBinaryToSerialPort1 = 0x00020000;
        /// <summary>
        /// Bit 18, above both serial-port bits, so a channel word can carry it together with either
        /// of them.
        /// </summary>
        public const uint StreamingBitForRejectDataOnly = 0x00040000;

        /// <summary>
        /// TCP port of the setup channel. Both constructors connect to it through ConnectToT4000,
        /// and every command frame this class sends is written to that connection.
        /// </summary>
        public const int setupChannelPortNumber = 4000;
        /// <summary>
        /// Returned by DataChannelPortNumber. ConnectToT4000DataPort takes its port as an argument
        /// rather than reading this constant, so callers choose what to pass.
        /// </summary>
        public const int dataChannelPortNumber = 26;

        /// <summary>
        /// Bounds only the wait before EndRead, not the whole receive.
        /// </summary>
        public const int RECV_WAIT_TIME = 30; // miliseconds

        /// <summary>
        /// Initial size only; most calls replace _recvBuffer with a buffer sized for their own
        /// reply.
        /// </summary>
        private const int RECV_BUF_SIZE = 1024;
        #endregion

        #region recieve and send buffers / command reference list

        /// <summary>
        /// The command table. It is null until getCommand or FindEntryInList first needs it, and
        /// LoadCommandList then fills it once. Entry order matters because getCommand returns the
        /// first entry with a matching name. The field is public, so assigning any non-null list
        /// beforehand means LoadCommandList never runs.
        /// </summary>
        public List<aycCommand> aycCommands;

        /// <summary>
        /// Reply buffer shared by every exchange on this instance. Get methods replace it with a
        /// buffer of 16 + struct size, plus 4 when a CRC is expected. SendCommandAndData replaces
        /// it with one as long as the whole outgoing frame. sendReceive zeroes and then fills its
        /// first returnLength bytes. Whatever it holds is overwritten by the next call, so a caller
        /// must copy out what it needs first.
        /// </summary>
        public byte[] _recvBuffer = new byte[RECV_BUF_SIZE];

        /// <summary>
        /// Outgoing frame. SendCommand, SendGenericCommand and SendOutputBuffer replace it with a
        /// fresh 16-byte header. Set methods allocate 16 + struct + 4 bytes, let getCommand write
        /// the header and leave the rest to SendCommandAndData. sendReceive writes from it and
        /// compares its first 16 bytes with the reply, so it must still hold the sent frame when
        /// the reply arrives.
        /// </summary>
        public byte[] _xmitBuffer = null;

        /// <summary>
        /// Numeric IPv4 address from the UInt32 constructor. When it is not zero, ConnectToT4000
        /// uses it in preference to m_IP_Address. IPEndPoint treats the lowest byte as the first
        /// octet, so 0x0100007F means 127.0.0.1.
        /// </summary>
        private uint m_TCP_Address = 0;

        /// <summary>
        /// Address text from the string constructor. ConnectToT4000 parses it only while
        /// m_TCP_Address is 0, and skips it when it is empty, which leaves current_EP as it was.
        /// </summary>
        private string m_IP_Address = "";

        /// <summary>
        /// Endpoint built by the most recent ConnectToT4000 call, also printed in its trace lines.
        /// If no address was ever supplied it stays null; the connect attempt then throws inside
        /// the inner try, and the trace shows " ? " in place of the endpoint.
        /// </summary>
        public IPEndPoint current_EP = null;

        #endregion

        #region Communications objects.

        /// <summary>
        /// Makes transfers on one instance run one at a time. sendReceive holds it from the write,
        /// through the 500 ms pause, to the end of the read, and SendStreamingCommand holds it for
        /// its own write and read. Callers fill _xmitBuffer and _recvBuffer before the lock is
        /// taken, so the lock covers the socket but not the buffers.
        /// </summary>
        public System.Object lockT4kTransfers = new System.Object();
        /// <summary>
        /// TCP client that every command frame is written to. sendReceive sets it to null after an
        /// exception in its outer try, and ConnectToT4000 stores a new client here even when the
        /// connect fails. A non-null value therefore does not mean the channel is connected; use
        /// _IsSetupChannelConnected for that.
        /// </summary>
        public TcpClient _TcpSetupChannel = null;

        /// <summary>
        /// Checked by _IsDataChannelConnected and closed by the finalizer. It stays null until code
        /// assigns a client to this public field.
        /// </summary>
        public TcpClient _TcpDataChannel = null;

        /// <summary>
        /// Counts exceptions caught by sendReceive's outer try over the life of the instance. Write
        /// failures caught by the inner try are traced but not counted.
        /// </summary>
        private int sendReceiveErrorCount = 0;

        #endregion

        #endregion

        #region debug functions

        /// <summary>
        /// Pads to two hex digits, for example 0x0A gives "0A".
        /// </summary>
        string GetHex(Byte val)
        {
            // The X format has no minimum width, so 0x0A formats as "A" and the loop below pads it
            // with a leading zero. Hex letters come out in upper case.
            string retVal = String.Format("{0:X}", val);

            while (retVal.Length < 2) retVal = "0" + retVal;
            return retVal;
        }

        /// <summary>
        /// Sets the last byte so that all bytes from 0 to bufferSize-1 add up to zero modulo 256.
        /// For example, if the first 15 bytes sum to 0x37, the last byte becomes 0xC9, and 0x37 +
        /// 0xC9 = 0x100, which wraps to 0. The buffer used is always _xmitBuffer, so it must
        /// already hold the command in bytes 0 to bufferSize-2.
        /// </summary>
        public void AppendChecksum(int bufferSize)
        {
            try
            {
                Byte sum = 0;
                // The loop stops one short of bufferSize, so the old checksum byte is left out of
                // the sum; with bufferSize 16 it adds bytes 0 to 14.
                for (int i = 0; i < (bufferSize - 1); i++)
                {
                    // The cast to Byte keeps only the low 8 bits, so the running sum wraps modulo
                    // 256 instead of growing. In the default unchecked context this raises no
                    // overflow exception.
                    sum = (Byte)(sum + _xmitBuffer[i]);
                }

                Byte newval = 0;
                // Negating the byte sum gives the two's complement, so adding it to the running
                // sum gives zero.
                newval = (Byte)(-sum);
                newval = (Byte)(newval & 0xFF); //force top bits off
                _xmitBuffer[bufferSize - 1] = newval;
            }
            catch (System.Exception e)
            {
                // A null or too-short _xmitBuffer throws inside the try. If the handler does not
                // rethrow, the last byte keeps its old value and the caller carries on with that
                // frame.
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

        }


        /// <summary>
        /// Same zero-sum rule as AppendChecksum, but on a caller buffer with a fixed 16-byte
        /// layout: bytes 0 to 14 are summed and byte 15 is overwritten. The buffer must be at least
        /// 16 bytes long.
        /// </summary>
        public void AppendChecksumTo16ByteCommand(ref byte[] buf)
        {
            try
            {
                Byte sum = 0;
                // Always 15 bytes, whatever buf.Length is, so a longer frame buffer such as the
                // one SendStreamingCommand passes to BuildGenericCommand gets only its header
                // checksummed. The struct bytes after the header are covered by the CRC instead.
                for (int i = 0; i < 15; i++)
                {
                    sum = (Byte)(sum + buf[i]);
                }

                Byte newval = 0;
                newval = (Byte)(-sum);
                newval = (Byte)(newval & 0xFF); //force top bits off
                buf[15] = newval;
            }
            catch (System.Exception e)
            {
                // An array shorter than 16 bytes throws IndexOutOfRangeException; if the handler
                // swallows it, byte 15 is left unwritten.
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        /// <summary>
        /// Pins the array and copies Marshal.SizeOf(T) bytes from its start into a new T. The array
        /// must be at least that long, because the copy length does not depend on rawData.Length.
        /// </summary>
        public T RawDataToObject<T>(ref Byte[] rawData) where T : struct
        {
            Object obj = null;

            // Marshal.SizeOf counts each ByValArray field as SizeConst times its element size, and
            // Pack = 1 adds no padding, so this is the exact wire size of T.
            int rawsize = Marshal.SizeOf(typeof(T));
            int toParse = Math.Min(rawsize, rawData.Length);

            // Pinning stops the garbage collector from moving the array while its raw address is
            // passed to PtrToStructure.
            GCHandle handle = GCHandle.Alloc(rawData, GCHandleType.Pinned);
            try
            {
                IntPtr buffer = handle.AddrOfPinnedObject();
                // PtrToStructure creates a new T and new managed arrays for its ByValArray fields,
                // so the returned struct shares no memory with rawData and the array can be reused
                // afterwards.
                obj = Marshal.PtrToStructure(buffer, typeof(T));
            }
            finally
            {
                // Freeing in finally keeps the array from staying pinned when PtrToStructure
                // throws.
                handle.Free();
            }

            return (T)obj;
        }

        #endregion debug functions

        #region Diagnostic low-level functions

        /// <summary>
        /// Turns both trace levels on or off together. To get only the summary lines, set
        /// diagShowSummary directly instead.
        /// </summary>
        public void SetDiagnostics(bool displayDiagnostics)
        {
            diagShowCalls = displayDiagnostics;
            diagShowSummary = displayDiagnostics;
        }

        #endregion Diagnostic low-level functions

        #region DATA STRUCTURES

        /// <summary>
        /// All structs use Pack = 1 and sequential layout, so field order and size are exactly the
        /// wire layout. Adding, removing or reordering a field moves every later value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AcChannelVariablesSP
        {
            /// <summary>
            /// The whole struct is 268 bytes: four 16-byte sub-blocks (64), two Int32 (8), eight
            /// more sub-blocks (128) and 17 spare words (68). Each sub-block carries four Int32
            /// values, AC1 to AC4.
            /// </summary>
            public AcChannelVariablesSP__ meritvalue;

            public AcChannelVariablesSP__ ATMeanValue;

            public AcChannelVariablesSP__ LimitLoInUse;

            public AcChannelVariablesSP__ LimitHiInUse;

            public Int32 RejectReason;
            public Int32 Spare;

            public AcChannelVariablesSP__ ATLimitLo;

            public AcChannelVariablesSP__ ATLimitHi;

            public AcChannelVariablesSP__ passcount;

            public AcChannelVariablesSP__ rejectcount;

            public AcChannelVariablesSP__ lastrejectmerit;

            public AcChannelVariablesSP__ ATStdDevValue;

            public AcChannelVariablesSP__ MaxMerit;

            public AcChannelVariablesSP__ MinMerit;

            /// <summary>
            /// Pads the block to a fixed size; removing spares would shorten the decoded block.
            /// </summary>
            public UInt32
                Spare47, Spare48, Spare49, Spare50, Spare51, Spare52, Spare53, Spare54, Spare55, Spare56,
                Spare57, Spare58, Spare59, Spare60, Spare61, Spare62, Spare63;
        }

        /// <summary>
        /// Four Int32, 16 bytes. This type appears twelve times in AcChannelVariablesSP, so one
        /// added Int32 here makes that struct 12 × 4 = 48 bytes longer and shifts every field after
        /// its first sub-block.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AcChannelVariablesSP__
        {
            public Int32 AC1;
            public Int32 AC2;
            public Int32 AC3;
            public Int32 AC4;
        }

    /// <summary>
    /// 32 Int32 in a single declaration list, 128 bytes. Their order in the list is their order on
    /// the wire, spares included.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AccousticParametersSP
    {
        public Int32
            WaveLLimitPct,
            WaveRLimitPct,
            DBAccept,
            FQRejLLimit,
            FQRejHLimit,
            LDRejLLimit,
            LDRejHLimit,
            TNRejLLimit,
            TNRejHLimit,
            ATFQMethod,
            ATFQOffsetLo,
            ATFQOffsetHi,
            ATFQSampleSize,
            ATFQStndDev,
            ATLDMethod,
            ATLDOffsetLo,
            ATLEOffsetHi,
            ATLDSampleSize,
            ATLDStndDev,
            SpectrumLinLog,
            FQRangeLoMdHi,
            Spare21,
            Spare22,
            FQFilterSelect,
            F1PeakDiscriminatePct,
            F1SpectDiscriminateWinL,
            F1SpectDiscriminateWinR,
            F1SpectWeightWindow,
            MarkersOnOff,
            Spare29,
            Spare30,
            Spare31;
    }

    /// <summary>
    /// 49 four-byte words, 196 bytes: 3 merit values, 5 unsigned counters, 25 more Int32 and 16
    /// spare words. Int32 and UInt32 are both 4 bytes, so moving a field from one to the other
    /// changes only how its bits are read, not the layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AcousticVariables
    {
        public Int32
            FQMeritValue,
            LDMeritValue,
            TNMeritValue;

        /// <summary>
        /// These counters are unsigned, so a value above Int32.MaxValue still reads as a large
        /// positive number rather than a negative one.
        /// </summary>
        public UInt32
            ACPassCount,
            FQRejectCnt,
            LDRejectCnt,
            TNRejectCnt,
            NSRejectCnt;

        public Int32 RejectStatus,
        TapStatus,
        ATFQMeanValue, ATFQStdDevValue,
        ATLDMeanValue, ATLDStdDevValue,
        ATFQLimitLo, ATFQLimitHi,
        ATLDLimitLo, ATLDLimitHi,
        ATFQPassCnt, ATLDPassCnt,

        ATFQMeanTotal, ATFQMeanTotalOld, ATFQVariance,
        ATFQMeanSquTotal, ATFQMeanSquTotalOld,
        ATLDMeanTotal, ATLDMeanTotalOld, ATLDVariance,
        ATLDMeanSquTotal, ATLDMeanSquTotalOld,
        RejectReason,
        SpectMaxLoc,
        SpectMaxVal;

        /// <summary>
        /// In a struct created with new, this array field is null; it gets its 16 elements only
        /// when the struct is decoded from bytes. Code that reads Spares from a fresh struct must
        /// allow for null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public UInt32[] Spares;
    }

    /// <summary>
    /// Two UInt32, 8 bytes. AddMatrixSensor sends it as a 16 + 8 + 4 = 28-byte frame, and the
    /// ActAdd_HF_MatrixSensor entry's length byte, 3, equals 8 / 4 + 1: the struct's words plus the
    /// CRC word.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ActionAddAMatrixSensorSP
        {
            public UInt32
            FUNCTAssign,
            REFChnlAssign;
        }

        /// <summary>
        /// The 1016 UInt32 make 4064 bytes when decoded.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AllParameters
        {
            /// <summary>
            /// (4096 - 32) / 4 = 1016 words.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (4096 - 32) / 4)]
            public UInt32[] Parameters;
        }

        /// <summary>
        /// Same 1016-word length as AllParameters, 4064 bytes, but read as signed values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AllProductVars
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (4096 - 32) / 4)]
            public Int32[] AllProductVariables;
        }

        /// <summary>
        /// Eight groups of 16 Int32, six named and two spare: 128 words, or 512 bytes. The 0 to 15
        /// suffix is the position inside a group, so the first field of the second group starts 64
        /// bytes in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CalibrationTriggerInputTimingSP
        {
            public Int32
            LearnCntToRef0, LearnCntToRef1, LearnCntToRef2, LearnCntToRef3,
            LearnCntToRef4, LearnCntToRef5, LearnCntToRef6, LearnCntToRef7,
            LearnCntToRef8, LearnCntToRef9, LearnCntToRef10, LearnCntToRef11,
            LearnCntToRef12, LearnCntToRef13, LearnCntToRef14, LearnCntToRef15,
            LearnTimeToRef0, LearnTimeToRef1, LearnTimeToRef2, LearnTimeToRef3,
            LearnTimeToRef4, LearnTimeToRef5, LearnTimeToRef6, LearnTimeToRef7,
            LearnTimeToRef8, LearnTimeToRef9, LearnTimeToRef10, LearnTimeToRef11,
            LearnTimeToRef12, LearnTimeToRef13, LearnTimeToRef14, LearnTimeToRef15,
            LearnSpeedToRef0, LearnSpeedToRef1, LearnSpeedToRef2, LearnSpeedToRef3,
            LearnSpeedToRef4, LearnSpeedToRef5, LearnSpeedToRef6, LearnSpeedToRef7,
            LearnSpeedToRef8, LearnSpeedToRef9, LearnSpeedToRef10, LearnSpeedToRef11,
            LearnSpeedToRef12, LearnSpeedToRef13, LearnSpeedToRef14, LearnSpeedToRef15,
            LearnCntWidth0, LearnCntWidth1, LearnCntWidth2, LearnCntWidth3,
            LearnCntWidth4, LearnCntWidth5, LearnCntWidth6, LearnCntWidth7,
            LearnCntWidth8, LearnCntWidth9, LearnCntWidth10, LearnCntWidth11,
            LearnCntWidth12, LearnCntWidth13, LearnCntWidth14, LearnCntWidth15,
            LearnmSecCntWidth0, LearnmSecCntWidth1, LearnmSecCntWidth2, LearnmSecCntWidth3,
            LearnmSecCntWidth4, LearnmSecCntWidth5, LearnmSecCntWidth6, LearnmSecCntWidth7,
            LearnmSecCntWidth8, LearnmSecCntWidth9, LearnmSecCntWidth10, LearnmSecCntWidth11,
            LearnmSecCntWidth12, LearnmSecCntWidth13, LearnmSecCntWidth14, LearnmSecCntWidth15,
            LearnCntToExit0, LearnCntToExit1, LearnCntToExit2, LearnCntToExit3,
            LearnCntToExit4, LearnCntToExit5, LearnCntToExit6, LearnCntToExit7,
            LearnCntToExit8, LearnCntToExit9, LearnCntToExit10, LearnCntToExit11,
            LearnCntToExit12, LearnCntToExit13, LearnCntToExit14, LearnCntToExit15,
            Spare_0, Spare_1, Spare_2, Spare_3,
            Spare_4, Spare_5, Spare_6, Spare_7,
            Spare_8, Spare_9, Spare_10, Spare_11,
            Spare_12, Spare_13, Spare_14, Spare_15,
            Spare__0, Spare__1, Spare__2, Spare__3,
            Spare__4, Spare__5, Spare__6, Spare__7,
            Spare__8, Spare__9, Spare__10, Spare__11,
            Spare__12, Spare__13, Spare__14, Spare__15;
        }

        /// <summary>
        /// The two date and time words, the three tagged values, the 122-word array and
        /// RecordNumber make 128 words. The record is therefore 512 bytes, and RecordNumber is its
        /// last four bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CaptureDataStream
        {
            public UInt32 Date, Time;

            public UInt32
            TaggedValue_1,
            TaggedValue_2,
            TaggedValue_3;

            /// <summary>
            /// (512 - 24) / 4 = 122 words, which follow the five fixed words.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((512 - 24) / 4))]
            public UInt32[] TaggedValue_N;

            public UInt32 RecordNumber;
        }

        /// <summary>
        /// 16 UInt32, 64 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ChangeProductText
        {
            public UInt32 Parameter0;
            public UInt32 Parameter1;
            public UInt32 Parameter2;
            public UInt32 Parameter3;
            public UInt32 Parameter4;
            public UInt32 Parameter5;
            public UInt32 Parameter6;
            public UInt32 Parameter7;
            public UInt32 Parameter8;
            public UInt32 Parameter9;
            public UInt32 Parameter10;
            public UInt32 Parameter11;
            public UInt32 Parameter12;
            public UInt32 Parameter13;
            public UInt32 Parameter14;
            public UInt32 Parameter15;
        }

        /// <summary>
        /// 16 Int32, 64 bytes. GetClockData requests 16 + 64 = 80 bytes with no CRC. Each time
        /// component takes a whole Int32 on the wire, not a packed byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ClockDataRecieve
        {
            public Int32 Seconds;
            public Int32 Minutes;
            public Int32 Hours;
            public Int32 Days;
            public Int32 Date;
            public Int32 Month;
            public Int32 Year;
            public Int32 Control;
            public Int32 Spare8;
            public Int32 Spare9;
            public Int32 Spare10;
            public Int32 Spare11;
            public Int32 Spare12;
            public Int32 Spare13;
            public Int32 Spare14;
            public Int32 Spare15;
        }

        /// <summary>
        /// The same first seven fields as ClockDataRecieve plus one more word: eight Int32, 32
        /// bytes. SetClockData sends 16 + 32 + 4 = 52 bytes, and SetParsRTC's length byte, 9,
        /// equals 32 / 4 + 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ClockDataSend
        {
            public Int32 Seconds;
            public Int32 Minutes;
            public Int32 Hours;
            public Int32 Days;
            public Int32 Date;
            public Int32 Month;
            public Int32 Year;
            /// <summary>
            /// SetClockData leaves this field at 0.
            /// </summary>
            public Int32 WhoKnows;
        }

    /// <summary>
    /// 32 Int32, 128 bytes: eleven named fields followed by 21 spares.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CrownParametersSP
        {
            public Int32 HghtRejAccpt;
            public Int32 Spare;
            public Int32 HghtLo;
            public Int32 HghtHi;
            public Int32 SymmLo;
            public Int32 SymmHi;
            public Int32 DimpLo;
            public Int32 DimpHi;
            public Int32 LeftLimitPct;
            public Int32 RightLimitPct;
            public Int32 MarkersOn_Off;
            public Int32 spare11, spare12, spare13, spare14;
            public Int32 spare15, spare16, spare17, spare18;
            public Int32 spare19, spare20, spare21, spare22;
            public Int32 spare23, spare24, spare25, spare26;
            public Int32 spare27, spare28, spare29, spare30;
            public Int32 spare31;
        }

        /// <summary>
        /// 32 words, 128 bytes: 3 merit values, 4 unsigned counters, 10 Int32 and 15 spare words.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CrownSensorVariables
        {
            public Int32 HGHTMeritValue, SYMMMeritValue, DIMPMeritValue;

            public UInt32 PassCnts;

            public UInt32 HGHTRejectCounts, SYMMRejectCounts, DIMPRejectCounts;

            public Int32 RejectStatus,
            CaptureLen,
            SampleLen,
            APnt_Loc, MPnt_Loc, CPnt_Loc,
            APnt_Val, MPnt_Val, CPnt_Val,
            RejectReason;

            public UInt32 Spare17,
            Spare18, Spare19, Spare20, Spare21, Spare22,
            Spare23, Spare24, Spare25, Spare26, Spare27,
            Spare28, Spare29, Spare30, Spare31;
        }

        /// <summary>
        /// 65 Int32, 260 bytes. GetDCVarsCommand requests 16 + 260 = 276 bytes and decodes this
        /// struct from bytes 16 to 275.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DCChannelData
        {
            public Int32
            MeritValue1, MeritValue2, MeritValue3, MeritValue4,
            ATMeanValue1, ATMeanValue2, ATMeanValue3, ATMeanValue4,
            LimitLowInUse1, LimitLowInUse2, LimitLowInUse3, LimitLowInUse4,
            LimitHighInUse1, LimitHighInUse2, LimitHighInUse3, LimitHighInUse4,
            RejectReason,
            Spare,
            ATLimitLow1, ATLimitLow2, ATLimitLow3, ATLimitLow4,
            ATLimitHigh1, ATLimitHigh2, ATLimitHigh3, ATLimitHigh4,
            passcount1, passcount2, passcount3, passcount4,
            rejectcount1, rejectcount2, rejectcount3, rejectcount4,
            lasteejectmerit1, lasteejectmerit2, lasteejectmerit3, lasteejectmerit4,
            ATStdDevValue1, ATStdDevValue2, ATStdDevValue3, ATStdDevValue4,
            MaxMerit1, MaxMerit2, MaxMerit3, MaxMerit4,
            MinMerit1, MinMerit2, MinMerit3, MinMerit4,
            Spare0, Spare1, Spare2, Spare3,
            Spare4, Spare5, Spare6, Spare7,
            Spare8, Spare9, Spare10, Spare11,
            Spare12, Spare13, Spare14;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DCChannelDiagnosticsSP
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public Int32[] volts;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public Int32[] bits;

            /// <summary>
            /// (1024 - 192) / 4 = 208 words.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (1024 - 192) / 4)]
            public Int32[] Spares;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DSCEntrySensorVariables
        {
            public Int32 EntryMeritValue;

            public UInt32 PassCnts, RejectCounts;

            public Int32 RejectStatus, CaptureLen, InnerSampleLen, EntryTracker,
            EntryToExitPulses, ATPassCount, ATMeanValue, ATLimitLo, ATLimitHi,
            ATMeanTotal, ATMeanTotalOld, InitialCounts, RejectTracker, PBChannel, RejectReason,
            ATPeakMeanValue, ATPeakMeanTotal, ATPeakMeanTotalOld;
            public Int32 Speedinfeetpersecond;

            /// <summary>
            /// Both spare arrays are ByValArray fields, so they stay null until the struct is
            /// decoded from bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public Int32 [] Spare;
            /// <summary>
            /// (256 - 144) / 4 = 28 words.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (256 - 144) / 4)]
            public UInt32[] PipeStuffAndSparesForDebug;
        }

        /// <summary>
        /// 32 Int32, 128 bytes: two leading words, 26 named limits and settings, and two spares.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DSC_PBI_ForceParametersSP
        {
            public Int32 MidValMthd;
            public Int32 Spare;
            public Int32 EntryLoRejectLimits, EntryHi, ExitLo, ExitHi, LeakLo, LeakHi,
            ATSoftLimitEnableEntry, ATSoftLimitEnableExit, ATSoftLimitEnableLeak, ATSampleSize,
            ATOffsetLoEntry, ATOffsetLoExit, ATOffsetLoLeak, ATOffsetHiEntry, ATOffsetHiExit, ATOffsetHiLeak,
            EntryLLimitPct, EntryRLimitPct, ExitLLimitPct, ExitRLimitPct, LeakCalcOffset,
            Markers_On_Off, Subcontpct, Enttoexitinches, ExitMeritOffset, LeakCalcAlgo,
            MeanSubstitution, Psuedofillrejection, Spare30, Spare31;
        }

        /// <summary>
        /// 8 UInt32, 32 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DataStreamDirectory
        {
            public UInt32 Status,
            StartDateTime,
            LastDateTime,
            RecordLength,
            NumberOfRecords,
            FirstRecordHappened, spare6, spare7;
        }

        /// <summary>
        /// Twenty UInt32, 80 bytes, in A/B pairs: four DC channels, one AC channel, four digital
        /// channels and one alarm pair. SendStreamingCommand puts a control code, with port bits
        /// for running DC channels, in each A word and 1 or 0 in each B word.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DataWaveAlarmStreaming
        {
            public UInt32
            DC1_A, DC1_B, DC2_A, DC2_B, DC3_A, DC3_B, DC4_A, DC4_B,
            AC_A, AC_B,
            DIG1_A, DIG1_B, DIG2_A, DIG2_B, DIG3_A, DIG3_B, DIG4_A, DIG4_B,
            ALARMS_A, ALARMS_B;
        }

        /// <summary>
        /// 8 UInt32, 32 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DigitalChannelVariablesSP
        {
            public UInt32 meritvalue, rejectcount, passcount, RejectReason, MaxMerit, MinMerit, Spare6, Spare7;
        }


        /// <summary>
        /// Four identical groups of four Int32, 64 bytes, where the _1 to _4 suffix names the
        /// group. GetParsOptinAll reads it with a trailing CRC, 84 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DigitalInputParametersSP
        {
            public Int32 direction_1, percentageFail_1, WaveLLimitPct_1, WaveRLimitPct_1;
            public Int32 direction_2, percentageFail_2, WaveLLimitPct_2, WaveRLimitPct_2;
            public Int32 direction_3, percentageFail_3, WaveLLimitPct_3, WaveRLimitPct_3;
            public Int32 direction_4, percentageFail_4, WaveLLimitPct_4, WaveRLimitPct_4;
        }

        /// <summary>
        /// 16 Int32, 64 bytes: eight on/off words and eight spares. GetGeneralControlParameters
        /// decodes it from bytes 16 to 79 of the reply.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GeneralControlParameters
        {
            public Int32 xray1_On_Off, xray2_On_Off, xray3_On_Off, xray4_On_Off,
            Rejecter1_On_Off, Rejecter2_On_Off, Rejecter3_On_Off, Rejecter4_On_Off,
        Spare8, Spare9, Spare10, Spare11, Spare12, Spare13, Spare14, Spare15;
        }

        /// <summary>
        /// With the current constant, the array holds 32 Int32, or 128 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GeneralTextField
        {
            /// <summary>
            /// The length depends on EEP_TEXT_FIELD_LEN, so changing that constant changes the
            /// struct size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((EEP_TEXT_FIELD_LEN - 32) / 4))]
            public Int32[] packetChars;
        }

        /// <summary>
        /// 32 Int32, 128 bytes, with the channel fields listed in groups of four.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GlobalParameterVariableBitClearSP
        {
            public Int32
            Clear_DC0_Vars_Channel, DC1, DC2, DC3,
            AC0, x1, x2, x3,
            DIG0, DIG1, DIG2, DIG3,
            Clear_Trigger_Channels_PHBV,
            Clear_System_Vars_SYSV,
            Spare14, Spare15,
            Spare16, Spare17, Spare18, Spare19, Spare20, Spare21, Spare22, Spare23,
            Spare24, Spare25, Spare26, Spare27, Spare28, Spare29, Spare30, Spare31;
        }

        /// <summary>
        /// 32 Int32, 128 bytes. GetHighFrequencySensorData reads 16 + 128 = 144 bytes.
        /// SetHighFrequencySensorData sends 148, and SetParsHighFrequ's length byte, 33, equals 128
        /// / 4 + 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HighFreqParametersSP
        {
            public Int32 AlgoMthd, FilterMthd, HardLimitLo, HardLimitHi, ATSoftLimitEnable, ATSampleSize,
            ATOffsetLo, ATOffsetHi, WVLLimitPct, WVRLimitPct, MarkersOn_Off,
            Spare11, Spare12, Spare13, Spare14,
            Spare15, Spare16, Spare17, Spare18, Spare19,
            Spare20, Spare21, Spare22, Spare23,
            Spare24, Spare25, Spare26, Spare27,
            Spare28, Spare29, Spare30, Spare31;
        }

        /// <summary>
        /// 32 words, 128 bytes: one merit value, 4 unsigned counters, 11 Int32 and 16 spare words.
        /// GetHighFrequencyCommand reads it with a CRC, 148 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HighFrequencySensorVariablesSP
        {
            public Int32 MeritValue;

            public UInt32 OFPassCnts, UFPassCnts, OFRejectCounts, UFRejectCounts;

            public Int32 RejectStatus, CaptureLen, InnerSampleLen, ATPassCount, ATMeanValue, ATLimitLo, ATLimitHi, ATMeanTotal, ATMeanTotalOld, PB_Channel, RejectReason;

            public UInt32 Spares16, Spares17, Spares18, Spares19, Spares20, Spares21, Spares22, Spares23,
                Spares24, Spares25, Spares26, Spares27, Spares28, Spares29, Spares30, Spares31;
        }

        /// <summary>
        /// The 16-word and 96-word arrays follow each other with no gap: 112 words, or 448 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Histogram
        {
            /// <summary>
            /// 32 - 16 = 16 words for AC/DC, then 128 - 32 = 96 words for digital.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (32 - 16))]
            public UInt32[] HistogramData_AC_DC;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (128 - 32))]
            public UInt32[] HistogramData_Dig;
        }

        /// <summary>
        /// Eight groups of 16 Int32: 128 words, or 512 bytes. GetInputMatrixParameters reads 532
        /// bytes including the CRC. SetInputMatrixParameters sends 532, with a length byte of 129 =
        /// 512 / 4 + 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct InputMatrix
        {
            public Int32
            PBEnable0, PBEnable1, PBEnable2, PBEnable3, PBEnable4, PBEnable5, PBEnable6, PBEnable7,
            PBEnable8, PBEnable9, PBEnable10, PBEnable11, PBEnable12, PBEnable13, PBEnable14, PBEnable15,

            FUNCTAssign0, FUNCTAssign1, FUNCTAssign2, FUNCTAssign3, FUNCTAssign4, FUNCTAssign5, FUNCTAssign6, FUNCTAssign7,
            FUNCTAssign8, FUNCTAssign9, FUNCTAssign10, FUNCTAssign11, FUNCTAssign12, FUNCTAssign13, FUNCTAssign14, FUNCTAssign15,

            FUNCTIndex0, FUNCTIndex1, FUNCTIndex2, FUNCTIndex3, FUNCTIndex4, FUNCTIndex5, FUNCTIndex6, FUNCTIndex7,
            FUNCTIndex8, FUNCTIndex9, FUNCTIndex10, FUNCTIndex11, FUNCTIndex12, FUNCTIndex13, FUNCTIndex14, FUNCTIndex15,

            ADChnlType0, ADChnlType1, ADChnlType2, ADChnlType3, ADChnlType4, ADChnlType5, ADChnlType6, ADChnlType7,
            ADChnlType8, ADChnlType9, ADChnlType10, ADChnlType11, ADChnlType12, ADChnlType13, ADChnlType14, ADChnlType15,

            ADChnlAssign0, ADChnlAssign1, ADChnlAssign2, ADChnlAssign3, ADChnlAssign4, ADChnlAssign5, ADChnlAssign6, ADChnlAssign7,
            ADChnlAssign8, ADChnlAssign9, ADChnlAssign10, ADChnlAssign11, ADChnlAssign12, ADChnlAssign13, ADChnlAssign14, ADChnlAssign15,

            RefChnlAssign0, RefChnlAssign1, RefChnlAssign2, RefChnlAssign3, RefChnlAssign4, RefChnlAssign5, RefChnlAssign6, RefChnlAssign7,
            RefChnlAssign8, RefChnlAssign9, RefChnlAssign10, RefChnlAssign11, RefChnlAssign12, RefChnlAssign13, RefChnlAssign14, RefChnlAssign15,

            Spare0, Spare1, Spare2, Spare3, Spare4, Spare5, Spare6, Spare7,
            Spare8, Spare9, Spare10, Spare11, Spare12, Spare13, Spare14, Spare15,

            Spare16, Spare17, Spare18, Spare19, Spare20, Spare21, Spare22, Spare23,
            Spare24, Spare25, Spare26, Spare27, Spare28, Spare29, Spare30, Spare31;
        }

        /// <summary>
        /// Two 88-word arrays back to back: 176 words, or 704 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct InternalExternalDiagnosticAlarmsSP
        {
            /// <summary>
            /// (512 - 128 - 32) / 4 = 88 words in each array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (512 - 128 - 32) / 4)]
            public Int32[] IntDiagWord;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (512 - 128 - 32) / 4)]
            public Int32[] ExtDiagWord;
        }

        /// <summary>
        /// Same 8 × 16 layout as CalibrationTriggerInputTimingSP, 512 bytes, with Restore in place
        /// of Learn in the field names.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LearnedTriggerInput
        {
            public Int32
            RestoreCntToRef0, RestoreCntToRef1, RestoreCntToRef2, RestoreCntToRef3,
            RestoreCntToRef4, RestoreCntToRef5, RestoreCntToRef6, RestoreCntToRef7,
            RestoreCntToRef8, RestoreCntToRef9, RestoreCntToRef10, RestoreCntToRef11,
            RestoreCntToRef12, RestoreCntToRef13, RestoreCntToRef14, RestoreCntToRef15,
            RestoreTimeToRef0, RestoreTimeToRef1, RestoreTimeToRef2, RestoreTimeToRef3,
            RestoreTimeToRef4, RestoreTimeToRef5, RestoreTimeToRef6, RestoreTimeToRef7,
            RestoreTimeToRef8, RestoreTimeToRef9, RestoreTimeToRef10, RestoreTimeToRef11,
            RestoreTimeToRef12, RestoreTimeToRef13, RestoreTimeToRef14, RestoreTimeToRef15,
            RestoreSpeedToRef0, RestoreSpeedToRef1, RestoreSpeedToRef2, RestoreSpeedToRef3,
            RestoreSpeedToRef4, RestoreSpeedToRef5, RestoreSpeedToRef6, RestoreSpeedToRef7,
            RestoreSpeedToRef8, RestoreSpeedToRef9, RestoreSpeedToRef10, RestoreSpeedToRef11,
            RestoreSpeedToRef12, RestoreSpeedToRef13, RestoreSpeedToRef14, RestoreSpeedToRef15,
            RestoreCntWidth0, RestoreCntWidth1, RestoreCntWidth2, RestoreCntWidth3,
            RestoreCntWidth4, RestoreCntWidth5, RestoreCntWidth6, RestoreCntWidth7,
            RestoreCntWidth8, RestoreCntWidth9, RestoreCntWidth10, RestoreCntWidth11,
            RestoreCntWidth12, RestoreCntWidth13, RestoreCntWidth14, RestoreCntWidth15,
            RestoremSecCntWidth0, RestoremSecCntWidth1, RestoremSecCntWidth2, RestoremSecCntWidth3,
            RestoremSecCntWidth4, RestoremSecCntWidth5, RestoremSecCntWidth6, RestoremSecCntWidth7,
            RestoremSecCntWidth8, RestoremSecCntWidth9, RestoremSecCntWidth10, RestoremSecCntWidth11,
            RestoremSecCntWidth12, RestoremSecCntWidth13, RestoremSecCntWidth14, RestoremSecCntWidth15,
            RestoreCntToExit0, RestoreCntToExit1, RestoreCntToExit2, RestoreCntToExit3,
            RestoreCntToExit4, RestoreCntToExit5, RestoreCntToExit6, RestoreCntToExit7,
            RestoreCntToExit8, RestoreCntToExit9, RestoreCntToExit10, RestoreCntToExit11,
            RestoreCntToExit12, RestoreCntToExit13, RestoreCntToExit14, RestoreCntToExit15,
            Spare_0, Spare_1, Spare_2, Spare_3,
            Spare_4, Spare_5, Spare_6, Spare_7,
            Spare_8, Spare_9, Spare_10, Spare_11,
            Spare_12, Spare_13, Spare_14, Spare_15,
            Spare__0, Spare__1, Spare__2, Spare__3,
            Spare__4, Spare__5, Spare__6, Spare__7,
            Spare__8, Spare__9, Spare__10, Spare__11,
            Spare__12, Spare__13, Spare__14, Spare__15;
        }

        /// <summary>
        /// 14 words, 56 bytes: 1 + 2 + 3 named values and 8 spares.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OptionalInputVariables
        {
            public Int32 MeritValue;

            public UInt32 RejectCnts, PassCnts;

            public Int32 RejectStatus, CaptureLen, ProcessLen;

            public UInt32
            Spare6, Spare7, Spare8, Spare9, Spare10, Spare11, Spare12, Spare13;
        }

        /// <summary>
        /// 16 words, 64 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ParsDataLogSorted
        {
            /// <summary>
            /// With no access modifier, Sample is private: it still fills the first four bytes of
            /// the layout, but code outside the struct cannot read it.
            /// </summary>
            UInt32 Sample;
            public UInt32 spare1, spare2;

            public UInt32
            spare3, spare4, spare5, spare6, spare7, spare8, spare9, spare10,
            spare11, spare12, spare13, spare14, spare15;
        }

        /// <summary>
        /// 8 Int32, 32 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ProductCopy
        {
            public Int32 SourceProduct;
            public Int32 DestinationProduct;
            public Int32 Spare_0, Spare_1, Spare_2, Spare_3, Spare_4, Spare_5;
        }

        /// <summary>
        /// 116 UInt32, 464 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ProductDir
        {
            /// <summary>
            /// (512 - 48) / 4 = 116 words.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (512 - 48) / 4)]
            public UInt32[] Product_name;
        }

        /// <summary>
        /// 504 UInt32, 2016 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ProductParameterBank
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (2048 - 32) / 4)]
            public UInt32[] AllProductBankParameters;
        }

        /// <summary>
        /// Four 32-word blocks, 512 bytes. The four fields have no access modifier and are private,
        /// so outside the struct only the marshaller reads or writes them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ProximityParameter
        {
            ProximityParameter__ prox1;
            ProximityParameter__ prox2;
            ProximityParameter__ prox3;
            ProximityParameter__ prox4;
        }


        // used within ProximityParameter
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ProximityParameter__
        {
            /// <summary>
            /// 32 Int32, 128 bytes per block, so the fourth block of ProximityParameter starts at
            /// byte 384.
            /// </summary>
            public Int32
            VacPrsMode, AlgoType,
            LWinPctLLoc, LWinPctRLoc,
            MWinPctLLoc, MWinPctRLoc,
            RWinPctLLoc, RWinPctRLoc,
            MidValMthd,
            ProfileLo, ProfileHi,
            SwelledLo, SwelledHi,
            CockedLo, CockedHi,
            NotUsed1, NotUsed2,
            ATMethod, ATOffsetLo, ATOffsetH1, ATSampleSize, ATSTndDev,
            MarkersOnOff,
            Spare_23, Spare_24, Spare_25, Spare_26,
            Spare_27, Spare_28, Spare_29,
            Spare_30, Spare_31;
        }

        /// <summary>
        /// Two private 128-byte blocks, 256 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ProximitySensorVariables
        {
            ProximitySensorVariables__ PROXV1;
            ProximitySensorVariables__ PROXV2;
        }

        /// <summary>
        /// 32 words, 128 bytes: 4 Int32, 4 unsigned counters and 24 more Int32.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ProximitySensorVariables__
        {
            public Int32 PRFLMeritValue, SWLLMeritValue, CKEDMeritValue, spare1;

            public UInt32 PassCnts, PRFLRejectCounts, SWLLRejectCounts, CKEDRejectCounts;

            public Int32
            Spare2, RejectStatus, CaptureLen, LeftSampleLen, MidSampleLen,
            RightSampleLen, ATPassCnt, ATMeanValue, ATStdDevValue, ATLimitLo,
            ATLimitHi, ATMeanTotal, ATMeanTotalOld, ATMeanSquTotal, ATMeanSquTotalOld,
            ATVariance, WaveHistoryOKtoStore, WaveJistIndex, sa, sb, sc, reason,
            Spare3, Spare4;
        }

        /// <summary>
        /// The same first eight Int32 as ClockDataRecieve, then 8 unsigned spares: 64 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RealTimeClockVariablesSP
        {
            public Int32
            Seconds, Minutes, Hours, Days, Date, Month, Year, Control;

            public UInt32 Spare8,
                Spare9, Spare10, Spare11, Spare12, Spare13, Spare14, Spare15;
        }

        /// <summary>
        /// Four private 64-byte blocks, 256 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RejectVariablesSP
        {
            RejectVariablesSP__ RJCTV_1,
                RJCTV_2,
                RJCTV_3,
                RJCTV_4;
        }

        /// <summary>
        /// 16 Int32, 64 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RejectVariablesSP__
        {
            public Int32
            MeritValue, Percent, ConsecutiveCount, PctPassCount, PctBufferIndex, Total,
            TotalOld, ConsecStat, PercentStat, RatioCountModAlarm, RejStat, ForceRejectCount,
            ForceRejectFlag, ConsecRejCountFlag, RejectPulseCountFlag, PulseCountModAlarm;
        }

        /// <summary>
        /// Two private 28-byte blocks and 9 spare words, 92 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RejecterAcknowledgeVariablesSP
        {
            RejecterAcknowledgeVariablesSP__ RJACKV_1, RJACKV_2;

            public UInt32 Spare7, Spare8, Spare9, Spare10,
            Spare11, Spare12, Spare13, Spare14, Spare15;
        }

        /// <summary>
        /// 7 Int32, 28 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RejecterAcknowledgeVariablesSP__
        {
            public Int32 RefToAckDisCal, AckStat, ContWidth, RefToAckDisCalMod,
            Counts, PBChannel, PulseCountModAlarm;
        }

        /// <summary>
        /// 16 Int32, 64 bytes. GetRejecterCommand reads 80 bytes. SetRejecterCommand sends 84, with
        /// a length byte of 17 = 64 / 4 + 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RejecterParameters
        {
            public Int32
            RejDisToRef,
            RejSpdCmp,
            RejPlsWdth,
            Consecutive,
            Percent,
            Enable,
            ConsecEnable,
            PercentEnable,
            ForceRejectCounts,
            RefContainerWidthIn_mm,
            Spare_0, Spare_1, Spare_2, Spare_3, Spare_4, Spare_5;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RejecterVariables
        {
            public Int32 EntryMeritValue, ExitMeritValue, LeakMeritValue;

            public UInt32 PassCounts, EntryRejectCounts, ExitRejectCounts, LeakRejectCounts;

            public Int32 RejectStatus, CaptureLen, InnerSampleLen, RejectTracker,
            FirstEntryPassExit, PBILeakTracker, EntryToExitPulses, ATPassCnt,
            ATMeanValue0, ATMeanValue1, ATMeanValue2,
            ATLimitLo0, ATLimitLo1, ATLimitLo2,
            ATLimitHi0, ATLimitHi1, ATLimitHi2,
            ATMeanTotal0, ATMeanTotal1, ATMeanTotal2,
            ATMeanTotalOld0, ATMeanTotalOld1, ATMeanTotalOld2,
            InitialCounts, PBChannel, PBILeakTrackerOld, TrackingError, RejectReason,
            ATPeakMeanValue, ATPeakMeanTotal;

            /// <summary>
            /// (256 - 176) / 4 = 20 words.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (256 - 176) / 4)]
            public UInt32[] PipeStuffAndSparesForDebug;
        }

        /// <summary>
        /// 504 Int32, 2016 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RetrieveAllDiagnostics
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (2048 - 32) / 4)]
            public Int32[] AllVariables;
        }

        /// <summary>
        /// Two private 12-word blocks and 16 spare words: 40 words, or 160 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SampleLogControl
        {
            private SampleLogControl__ channel1;
            private SampleLogControl__ channel2;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public UInt32[] Spares;
        }

        /// <summary>
        /// 12 UInt32, 48 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SampleLogControl__
        {
            public UInt32
            DC1, DC2, DC3, DC4,
            AC1,
            nu1, nu2, nu3,
            DG1, DG2, DG3, DG4;
        }

        /// <summary>
        /// Two private 24-word blocks and 16 spare words: 64 words, or 256 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SampleLogStatus
        {
            private SampleLogStatus__ Smp;
            private SampleLogStatus__ Rjct;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public UInt32[] Spares;
        }

        /// <summary>
        /// 24 UInt32, 96 bytes: 12 status words followed by their 12 index words.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SampleLogStatus__
        {
            public UInt32
            DC1, DC2, DC3, DC4,
            AC1,
            nu1, nu2, nu3,
            DG1, DG2, DG3, DG4,
            DC1_Index, DC2_Index, DC3_Index, DC4_Index,
            AC1_Index,
            nu4, nu5, nu6,
            DG1_Index, DG2_Index, DG3_Index, DG4_Index;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SampleOrRejectLogData
        {
            public Int32 Date_Time;

            public Int32 SpareDueToTrendSorting;

            public Int32
            MeritValue_1, MeritValue_2, MeritValue_3, MeritValue_4,

            MeanValue_1, MeanValue_2, MeanValue_3, MeanValue_4,

            RejectReason, BatchNumber, RecordNumber;

            /// <summary>
            /// (64 - 52) / 4 = 3 words after 13 Int32 values, 52 bytes, for 64 bytes in all.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (64 - 52) / 4)]
            public UInt32[] Spares;
        }

        /// <summary>
        /// Values are sent as FUNCTAssign. RejectAcknowledge_2 is given 0x0A, which is the same
        /// value RejectAcknowledge_1 gets by counting, so converting the number 10 back to a name
        /// cannot tell them apart.
        /// </summary>
        public enum SensorIdentification
        {
            /// <summary>
            /// Counting from 0 gives Proximity_1 = 1, X_Ray = 5 and RejectAcknowledge_1 = 10.
            /// </summary>
            None,
            Proximity_1,
            HighFrequency,
            Crown,
            Force,
            X_Ray,
            Acoustic,
            Entry,
            DSC_Exit,
            PBI_Exit,
            RejectAcknowledge_1,
            /// <summary>
            /// OptionalInput_1 to OptionalInput_4 are 16 to 19 (0x10 to 0x13).
            /// </summary>
            OptionalInput_1 = 0x10,
            OptionalInput_2,
            OptionalInput_3,
            OptionalInput_4,
            /// <summary>
            /// Proximity_2 is 20, the value after the four optional inputs.
            /// </summary>
            Proximity_2 =  0x14,
            RejectAcknowledge_2 = 0x0A
        };


        /// <summary>
        /// 268 UInt32, 1072 bytes: 256 waveform words and three groups of four. GetWaveform
        /// requests 16 + 1072 = 1088 bytes with no CRC.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SensorWaveformsAndVars
        {
            public UInt32
            WaveformData0, WaveformData1, WaveformData2, WaveformData3, WaveformData4, WaveformData5, WaveformData6, WaveformData7,
            WaveformData8, WaveformData9, WaveformData10, WaveformData11, WaveformData12, WaveformData13, WaveformData14, WaveformData15,
            WaveformData16, WaveformData17, WaveformData18, WaveformData19, WaveformData20, WaveformData21, WaveformData22, WaveformData23,
            WaveformData24, WaveformData25, WaveformData26, WaveformData27, WaveformData28, WaveformData29, WaveformData30, WaveformData31,
            WaveformData32, WaveformData33, WaveformData34, WaveformData35, WaveformData36, WaveformData37, WaveformData38, WaveformData39,
            WaveformData40, WaveformData41, WaveformData42, WaveformData43, WaveformData44, WaveformData45, WaveformData46, WaveformData47,
            WaveformData48, WaveformData49, WaveformData50, WaveformData51, WaveformData52, WaveformData53, WaveformData54, WaveformData55,
            WaveformData56, WaveformData57, WaveformData58, WaveformData59, WaveformData60, WaveformData61, WaveformData62, WaveformData63,
            WaveformData64, WaveformData65, WaveformData66, WaveformData67, WaveformData68, WaveformData69, WaveformData70, WaveformData71,
            WaveformData72, WaveformData73, WaveformData74, WaveformData75, WaveformData76, WaveformData77, WaveformData78, WaveformData79,
            WaveformData80, WaveformData81, WaveformData82, WaveformData83, WaveformData84, WaveformData85, WaveformData86, WaveformData87,
            WaveformData88, WaveformData89, WaveformData90, WaveformData91, WaveformData92, WaveformData93, WaveformData94, WaveformData95,
            WaveformData96, WaveformData97, WaveformData98, WaveformData99, WaveformData100, WaveformData101, WaveformData102, WaveformData103,
            WaveformData104, WaveformData105, WaveformData106, WaveformData107, WaveformData108, WaveformData109, WaveformData110, WaveformData111,
            WaveformData112, WaveformData113, WaveformData114, WaveformData115, WaveformData116, WaveformData117, WaveformData118, WaveformData119,
            WaveformData120, WaveformData121, WaveformData122, WaveformData123, WaveformData124, WaveformData125, WaveformData126, WaveformData127,
            WaveformData128, WaveformData129, WaveformData130, WaveformData131, WaveformData132, WaveformData133, WaveformData134, WaveformData135,
            WaveformData136, WaveformData137, WaveformData138, WaveformData139, WaveformData140, WaveformData141, WaveformData142, WaveformData143,
            WaveformData144, WaveformData145, WaveformData146, WaveformData147, WaveformData148, WaveformData149, WaveformData150, WaveformData151,
            WaveformData152, WaveformData153, WaveformData154, WaveformData155, WaveformData156, WaveformData157, WaveformData158, WaveformData159,
            WaveformData160, WaveformData161, WaveformData162, WaveformData163, WaveformData164, WaveformData165, WaveformData166, WaveformData167,
            WaveformData168, WaveformData169, WaveformData170, WaveformData171, WaveformData172, WaveformData173, WaveformData174, WaveformData175,
            WaveformData176, WaveformData177, WaveformData178, WaveformData179, WaveformData180, WaveformData181, WaveformData182, WaveformData183,
            WaveformData184, WaveformData185, WaveformData186, WaveformData187, WaveformData188, WaveformData189, WaveformData190, WaveformData191,
            WaveformData192, WaveformData193, WaveformData194, WaveformData195, WaveformData196, WaveformData197, WaveformData198, WaveformData199,
            WaveformData200, WaveformData201, WaveformData202, WaveformData203, WaveformData204, WaveformData205, WaveformData206, WaveformData207,
            WaveformData208, WaveformData209, WaveformData210, WaveformData211, WaveformData212, WaveformData213, WaveformData214, WaveformData215,
            WaveformData216, WaveformData217, WaveformData218, WaveformData219, WaveformData220, WaveformData221, WaveformData222, WaveformData223,
            WaveformData224, WaveformData225, WaveformData226, WaveformData227, WaveformData228, WaveformData229, WaveformData230, WaveformData231,
            WaveformData232, WaveformData233, WaveformData234, WaveformData235, WaveformData236, WaveformData237, WaveformData238, WaveformData239,
            WaveformData240, WaveformData241, WaveformData242, WaveformData243, WaveformData244, WaveformData245, WaveformData246, WaveformData247,
            WaveformData248, WaveformData249, WaveformData250, WaveformData251, WaveformData252, WaveformData253, WaveformData254, WaveformData255,

            WaveformLengths_0, WaveformLengths_1, WaveformLengths_2, WaveformLengths_3,

            Merit_0, Merit_1, Merit_2, Merit_3,

            MarkerPositions_0, MarkerPositions_1, MarkerPositions_2, MarkerPositions_3;
        }

        /// <summary>
        /// 16 Int32, 64 bytes. SetParsShaftAllInternal's length byte, 17, equals 64 / 4 + 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ShaftEncoderParametersSP
        {
            public Int32
            RejectTimingTracking, Int_Ext_Clock,
            Spare2, Spare3, Spare4, Spare5, Spare6, Spare7,
            RejectTimingTrackingTest, IntExtClockTest,
            Spare10, Spare11, Spare12, Spare13, Spare14, Spare15;
        }

        /// <summary>
        /// 16 words, 64 bytes. GetEncoderStatus reads only Turning and Frequ.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ShaftEncoderVariables
        {
            public Int32
            Turning, Divider, Timeus, Frequ, ShftTotCounts;

            public UInt32
            Spare_5, Spare_6, Spare_7, Spare_8, Spare_9,
            Spare_10, Spare_11, Spare_12, Spare_13, Spare_14, Spare_15;
        }

        /// <summary>
        /// 8 UInt32, 32 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SystemVariablesSP
        {
            public UInt32
            TotCount, TotPassCount, TotFailCount, TotRjct1Count, TotRjct2Count, TotCount1, TotCount2,
            Spare;
        }

        /// <summary>
        /// 16 Int32, 64 bytes. GetHardwareAndSoftwareVersion requests 80 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SystemVersion
        {
            public Int32
            signalProcessorEmbeddedVersion, SP_CPLD_1, SP_CPLD_2,
            IO_CPLD, Relased_1,
            Spare0, Spare1, Spare2,
            commProcEmbeddedVersion, CM_CPLD, Released_2,
            Spare11, Spare12, Spare13, Spare14, Spare15;
        }

        /// <summary>
        /// One attribute covers all twelve arrays, and each array is laid out whole before the
        /// next: ten Date values, then ten Time values, and so on, for 120 words or 480 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TrendGraphCapture
        {
            /// <summary>
            /// Each array has ((512 - 80) / 48) + 1 = 10 elements.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((512 - 80) / 48) + 1)] // 9+1 = 10 array length
            public UInt32[] Date, Time,

                Merit_0, Merit_1, Merit_2, Merit_3,
                Mean_0, Mean_1, Mean_2, Mean_3,
                RejectReason, RecordNumber;
        }

        /// <summary>
        /// 16 words, 64 bytes. SetTriggerCommand sends 84 bytes with a length byte of 17 = 64 / 4 +
        /// 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TriggerParametersSP
        {
            public Int32
            IntExtVirtualTriggers, TriggerIntervalTest,
            Spare2, Spare3, Spare4, Spare5, Spare6, Spare7,
            IntExtVirtualTriggersTest, TriggerIntervalTest2;

            public UInt32
            Spares10, Spares11, Spares12, Spares13, Spares14, Spares15;
        }

        /// <summary>
        /// The attribute gives each of the seven arrays 8 elements, so the arrays take 56 words,
        /// and the 72 spares bring the total to 128 words, or 512 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TriggerTimesTimingSP
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Int32[]
                PBTimeLast, PBTimeMax, PBTimeMin, PBCntsLast, PBCntsMax, PBCntsMin, PBBreaks;

            /// <summary>
            /// (512 - 224) / 4 = 72 words after seven arrays of 8 Int32.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (512 - 8 * 7 * 4) / 4)]
            public UInt32[] Spares; // 72
        }

        /// <summary>
        /// none and disableTrigger are aliases of internal_, and T4I and enableTrigger are aliases
        /// of external_. SetTriggerCommand therefore sends 0 for the first three names and 1 for
        /// the other three, and once converted the aliases cannot be told apart.
        /// </summary>
        public enum TriggerType { internal_, external_, none = internal_, disableTrigger = internal_, T4I = external_, enableTrigger = external_ };


        /// <summary>
        /// The single attribute gives each of the twelve arrays 16 elements, and each array is laid
        /// out whole before the next one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TriggerVariables
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public UInt32[]
            PBBreaks, PBWdthCnt, PBShftCntStrt, PBShftCntStp,
            PBmSecCntStrt, PBmSecCntStp, PBmSecCntWdth,
            PBStatus, PBTapCnts, PBBlockedStat,
            PBBlockedCnts, TrailEdgeStatus;

            /// <summary>
            /// (256 - 192) / 4 = 16 words after twelve arrays of 16.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (256 - 192) / 4)]
            public UInt32[] Spares;
        }

        /// <summary>
        /// 8 Int32, 32 bytes. GetSetWorkingProductType reads 48 bytes and sends 52.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WorkingProduct
        {
            public Int32 RunType,
            Spare_0, Spare_1, Spare_2, Spare_3,
            Spare_4, Spare_5, Spare_6;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct X
        {
            public Int32 x;

            /// <summary>
            /// (1024 - 256) / 4 = 192 words.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ((1024 - 256) / 4))] // 192
            public UInt32[] Spares;
        }

        /// <summary>
        /// 16 UInt32, 64 bytes. GetXRayCalibration reads 84 bytes including the CRC.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct XRayCalibrationSP
        {
            public UInt32
            FloorBits, CeilingBits,
            FloorVolts, CeilingVolts,
            spare4, spare5, spare6, spare7,
            spare8, spare9, spare10, spare11,
            spare12, spare13, spare14, spare15;
        }

        /// <summary>
        /// 16 UInt32, 64 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct XRayControlParametersSP
        {
            public UInt32
            RXPlateVolts,
            TXGridVolts,
            TXGridCurrent,
            spare3,
            spare4, spare5, spare6, spare7,
            spare8, spare9, spare10, spare11,
            spare12, spare13, spare14, spare15;
        }

        /// <summary>
        /// 16 words, 64 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct XRayControlVariablesSP
        {
            public Int32
            RXPlateBits, TXGridBits1, TXGridBits2;

            public UInt32
            Spare3, Spare4, Spare5, Spare6,
            Spare7, Spare8, Spare9, Spare10,
            Spare11, Spare12, Spare13, Spare14, Spare15;
        }

        /// <summary>
        /// 16 words, 64 bytes: two signed values and 14 spares.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct XRayForceSP
        {
            public Int32 ForceEmpty, ForceFull;
            public UInt32
            spare2, spare3, spare4, spare5,
            spare6, spare7, spare8, spare9,
            spare10, spare11, spare12, spare13,
            spare14, spare15;
        }

        /// <summary>
        /// 32 Int32, 128 bytes. GetXRayParameters reads 148 bytes. SetXRayParameters sends 148,
        /// with a length byte of 33 = 128 / 4 + 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct XRayParametersSP
        {
            public Int32
            Spare0,
            LimitLo,
            LimitHi,
            Spare3, Spare4, Spare5, Spare6,
            ATMethod, ATOffsetLo, ATOffsetHi,
            ATSampleSize, LLimitPct, RLimitPct, MarkersOn_Off,
            spare14, spare15, spare16, spare17,
            spare18, spare19, spare20, spare21,
            spare22, spare23, spare24, spare25,
            spare26, spare27, spare28, spare29,
            spare30, spare31;
        }

        /// <summary>
        /// 16 words, 64 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct XRayReferenceSP
        {
            public Int32
            EmptyAveValue,
            FullAveValue,
            EmptyMerit,
            FullMerit;

            public UInt32
            spare4, spare5, spare6, spare7,
            spare8, spare9, spare10, spare11,
            spare12, spare13, spare14, spare15;
        }

        /// <summary>
        /// 32 words, 128 bytes. GetXRayVariables reads 144 bytes with no CRC.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct XRayVariables
        {
            public Int32 MeritValue;

            public UInt32 OFPassCnts, OFRejectCounts, UFRejectCounts;

            public Int32 RejectStatus, CalcType, CaptureLen, SampleLen, SampleStart, SampleStop, SampleMidPoint,
            AveVal, ATPassCnt, ATMeanValue, ATMeanTotal, ATMeanTotalOld, ATLimitLo, ATLimitHi,
            FloorBits, FloorVolts, CeilingBits, CeilingVolts, UFPassCnts, Xraystat,
            XraytoExitPulses, RejectTracker, EmptyMerit, FullMerit, AveVolts, EFAveValue,
            RejectReason, spare;
        }

        #endregion

        #region COMMUNICATION COMMANDS

        /// <summary>
        /// A header-only command with no data. The result is true only when the unit echoes the 16
        /// bytes back.
        /// </summary>
        public bool SendAttentionCommand()
        {
            // A header-only command, so the buffer is exactly 16 bytes; getCommand copies the
            // "Attention" entry into it and recomputes byte 15.
            Byte[] xmitBuffer = new Byte[COMMAND_SIZE];
            getCommand("Attention", ref xmitBuffer);

            // _recvBuffer is not resized here. sendReceive zeroes and fills its first 16 bytes, so
            // it must already be at least that long.
            return SendCommand(xmitBuffer, COMMAND_SIZE, expectCmdEcho.expectEcho);
        }

        /// <summary>
        /// A single command byte pair chooses the direction: get sends 1,0 and set sends 0,1 in the
        /// two transfer-direction bytes, so the same header serves both.
        /// </summary>
        public Boolean GetSetWorkingProductType(getOrSet getNotSet, ref WorkingProduct data)
        {
            // Trace output stays in release builds as long as TRACE is defined, unlike the Debug
            // calls used in some other methods.
            if (diagShowCalls || diagShowSummary)
                Trace.WriteLine(" [[ GetSetWorkingProductType ]]");
            Boolean retVal = false;
            try
            {
                int datasize = Marshal.SizeOf(typeof(WorkingProduct));
                // This buffer is replaced in both branches before anything is read into it: the
                // Get branch sizes it for echo plus struct, and SendCommandAndData sizes it for
                // the whole frame.
                _recvBuffer = new Byte[datasize];
                // set up command.  the parameter order is:
                // command[0], address, echo, transferPC2U, transferU2PC, category, 
                // subType, length, packetDataHiByte, dataCategory1, dataCategory2, dataCategory3
                int gross, net;
                if (getNotSet == getOrSet.GetData)
                    gross = 1;
                else
                    gross = 0;
                // net is always the opposite of gross, so exactly one direction flag is set.
                net = 1 - gross;
                // Each branch takes only the first 16 bytes of sendCommand, the header that
                // BuildGenericCommand fills.
                int cmdSize = 4 + Marshal.SizeOf(typeof(DataWaveAlarmStreaming));
                Byte[] sendCommand = new Byte[cmdSize];
                // In the header, bytes 4 and 5 carry gross and net, byte 8 is 9, and byte 12 is
                // 'i'; 9 equals 32 / 4 + 1, the words of the 32-byte WorkingProduct plus a CRC
                // word. BuildGenericCommand also computes byte 15. GetData gives bytes 4 and 5 of
                // 1 and 0, and SetData gives 0 and 1.
                BuildGenericCommand('a', 1, 1, 1, gross, net, 0, 0, (Byte)9, 0, 0, 0, 'i', 0, 0, datasize, ref sendCommand);

                if (getNotSet == getOrSet.GetData)
                {
                    data = new WorkingProduct();
                    datasize = Marshal.SizeOf(typeof(WorkingProduct));
                    // 48 bytes: the 16-byte echo and the 32-byte struct, with no CRC.
                    _recvBuffer = new Byte[datasize + COMMAND_SIZE];
                    // Reads the 16-byte echo followed by the struct, and decodes the struct from
                    // the bytes after the echo.
                    SendOutputBuffer(datasize + COMMAND_SIZE, ref sendCommand);
                    Byte[] parseBuffer = new Byte[datasize];
                    Array.Copy(_recvBuffer, COMMAND_SIZE, parseBuffer, 0, datasize);
                    data = RawDataToObject<WorkingProduct>(ref parseBuffer);
                    // retVal becomes true whenever no exception was thrown: the result of
                    // SendOutputBuffer is not consulted, and bytes that never arrived decode as
                    // zero.
                    retVal = true;
                }
                else
                {
                    // Boxing copies the struct, and the unboxing cast below copies it again, so
                    // this branch only reads the caller's data.
                    Object thedata = data;
                    if (diagShowCalls || diagShowSummary)
                        Trace.WriteLine(string.Format("  =========  >> GetSetWorkingProductType; "));
                    int structsize = Marshal.SizeOf(typeof(WorkingProduct));
                    // For the 32-byte struct, arraylength is 48 and the buffer below is 52 bytes.
                    int arraylength = structsize + COMMAND_SIZE;

                    // The 16 header bytes are copied from sendCommand, which was built and
                    // checksummed by BuildGenericCommand. The extra 4 bytes hold the CRC added by
                    // SendCommandAndData.
                    _xmitBuffer = new Byte[arraylength + 4];
                    // put the "go execute this command" at the start of our array.
                    for (int i = 0; i < COMMAND_SIZE; ++i)
                    {
                        _xmitBuffer[i] = sendCommand[i];
                    }

                    // The cast unboxes the copy taken above; the header in _xmitBuffer was already
                    // checksummed, and SendCommandAndData does not recompute it.
                    retVal = SendCommandAndData(_xmitBuffer, (WorkingProduct)thedata, expectCmdEcho.expectEcho);
                    if (diagShowCalls)
                    {
                        Trace.WriteLine(string.Format("  result from SetWorkingProductType = {0}", retVal.ToString()));
                        Trace.WriteLine("");
                    }
                }
            }
            catch (System.Exception e)
            {
                // If the handler returns true the exception propagates. Otherwise it is swallowed,
                // and retVal is returned, false unless it was already set. Most methods here end
                // with the same pattern.
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            return retVal;
        }

        public Boolean GetHardwareAndSoftwareVersion(ref SystemVersion ver)
        {
            Boolean retVal = false;
            // Debug.WriteLine is compiled only into builds that define DEBUG. Both flags print the
            // same line here, so either one is enough.
            if (diagShowCalls)
                Debug.WriteLine(" [[ GetHardwareAndSoftwareVersion ]]");
            if (diagShowSummary)
                Debug.WriteLine(" [[ GetHardwareAndSoftwareVersion ]]");

            ver = new SystemVersion();
            try
            {
                // 80 bytes: the 16-byte echo and the 64-byte SystemVersion, with no CRC because
                // dontneedit is passed below.
                int datasize = Marshal.SizeOf(typeof(SystemVersion)) + COMMAND_SIZE;
                _recvBuffer = new Byte[datasize];

                ver = new SystemVersion();
                Byte[] sendCommand = new Byte[COMMAND_SIZE];

                getCommand("GetGParsSystemVersions", ref sendCommand);
                // True only when the header is echoed. ver is decoded from bytes 16 to 79 whether
                // or not it was.
                retVal = SendCommandReceiveData(sendCommand, ref ver, needChecksum.dontneedit);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            return retVal;
        }

        public Boolean GetShaftEncoderParametersSP(ref ShaftEncoderParametersSP encoderParameters)
        {
            Boolean retVal = false;
            encoderParameters = new ShaftEncoderParametersSP();
            try
            {
                // 80 bytes: the echo and the 64-byte struct. GetParsShaftAll's length byte is 16,
                // one per struct word, and no CRC is expected.
                int datasize = Marshal.SizeOf(typeof(ShaftEncoderParametersSP)) + COMMAND_SIZE;
                _recvBuffer = new Byte[datasize];

                encoderParameters = new ShaftEncoderParametersSP();

                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetParsShaftAll", ref sendCommand);
                // True only on a matching echo. encoderParameters is decoded from bytes 16 to 79
                // either way, so check the result before writing the struct back with
                // SetShaftEncoderParametersSP.
                retVal = SendCommandReceiveData(sendCommand, ref encoderParameters, needChecksum.dontneedit);

            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;

        }

        /// <summary>
        /// Reads the encoder variables, reports "turning" for any non-zero Turning value, and shows
        /// the frequency as reported. Returns "Error" strings only when the handler swallows an
        /// exception.
        /// </summary>
        public Boolean GetEncoderStatus(out string encoderStatus, out string encoderSpeed)
        {
            try
            {
                ShaftEncoderVariables sev; sev = new ShaftEncoderVariables();
                // The result of the read is ignored. When the channel is down, sendReceive still
                // zeroes the reply, so sev decodes as all zero and this method reports "stopped"
                // and "0 Hz." with a false return, not "Error".
                GetShaftEncoderVariables(ref sev);

                encoderStatus = ((sev.Turning == 0) ? "stopped" : "turning");
                // Frequ is printed as received, with no scaling: 1200 becomes "1200 Hz.".
                encoderSpeed = string.Format("{0} Hz.", sev.Frequ);

                return (sev.Turning != 0);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            // Reached only after the handler has swallowed an exception. Both out parameters must
            // be assigned on this path too, because C# requires every out parameter to be set
            // before a normal return.
            encoderStatus = "Error";
            encoderSpeed = "Error";
            return false;
        }

        public Boolean SetShaftEncoderParametersSP(ref ShaftEncoderParametersSP encoderParameters)
        {
            Boolean retVal = false;
            try
            {
                if (diagShowCalls || diagShowSummary)
                    Trace.WriteLine("  =========  >> SetShaftEncoderParametersSP; " +
                        "encoderParameters.Int_Ext_Clock = " + encoderParameters.Int_Ext_Clock.ToString()
                        + "  ");
                int datasize = Marshal.SizeOf(typeof(ShaftEncoderParametersSP));
                // 16 + 64 = 80 bytes; the 4 added below hold the CRC, for 84 bytes in all.
                int size1 = datasize + COMMAND_SIZE;

                _xmitBuffer = new Byte[size1 + 4];
                // getCommand writes only the first 16 bytes. The remaining bytes of the buffer are
                // filled by SendCommandAndData.
                getCommand("SetParsShaftAllInternal", ref _xmitBuffer);

                // The header comes from SetParsShaftAllInternal, whose length byte, 17, equals 64
                // / 4 + 1. The result is true only if the unit echoes those 16 bytes.
                retVal = SendCommandAndData(_xmitBuffer, encoderParameters, expectCmdEcho.expectEcho);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            return retVal;
        }

        /// <summary>
        /// whichRejecter values start at 2, which is the category byte of the GetParsRejector0
        /// entry. Writing the enum into byte 6 selects the rejecter.
        /// </summary>
        public Boolean GetRejecterCommand(ref RejecterParameters rejecterParameters, whichRejecter rejecterSelect)
        {
            Boolean retVal = false;
            rejecterParameters = new RejecterParameters();
            try
            {
                // 80 bytes: the echo and the 64-byte RejecterParameters, with no CRC.
                int datasize = Marshal.SizeOf(typeof(RejecterParameters)) +COMMAND_SIZE;
                _recvBuffer = new Byte[datasize];

                rejecterParameters = new RejecterParameters();

                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetParsRejector0", ref sendCommand);
                // No re-checksum is needed here, because SendCommand copies the bytes and
                // recomputes byte 15 before sending.
                sendCommand[6] = (Byte)rejecterSelect;
                // Example: Rejecter_3 writes 4, which turns the GetParsRejector0 template into the
                // same 16 bytes as the GetParsRejector2 entry, because those two entries differ
                // only in byte 6 and the checksum.
                retVal = SendCommandReceiveData(sendCommand, ref rejecterParameters, needChecksum.dontneedit);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;

        }

        public Boolean SetRejecterCommand(ref RejecterParameters rejecterParameters, whichRejecter rejecterSelect)
        {
            Boolean retVal = false;
            try
            {
                int datasize = Marshal.SizeOf(typeof(RejecterParameters));
                int cmdsize = datasize + COMMAND_SIZE;
                // 84 bytes: the header, the 64-byte struct and the CRC.
                _xmitBuffer = new Byte[cmdsize + 4];  // for crc

                getCommand("SetParsRejectorCmdWrks", ref _xmitBuffer);
                // Example: Rejecter_2 writes 3, the category byte of SetParsRejector1. The other
                // header bytes still come from SetParsRejectorCmdWrks, including its length byte
                // 17 = 64 / 4 + 1.
                _xmitBuffer[6] = (Byte)rejecterSelect;
                // Byte 6 was changed after getCommand computed the checksum, and
                // SendCommandAndData does not recompute it. Without this call, byte 15 would still
                // match the template's category instead of the selected rejecter.
                AppendChecksum(COMMAND_SIZE);

                // True only if the unit echoes the 16-byte header, including the changed byte 6.
                retVal = SendCommandAndData(_xmitBuffer, rejecterParameters, expectCmdEcho.expectEcho);

            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;
        }

        public Boolean GetClockData(ref ClockDataRecieve clockData)
        {
            Boolean retVal = false;
            try
            {
                // 80 bytes: the echo and the 64-byte ClockDataRecieve, with no CRC.
                int datasize = Marshal.SizeOf(typeof(ClockDataRecieve)) +COMMAND_SIZE;
                _recvBuffer = new Byte[datasize];

                clockData = new ClockDataRecieve();
                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                // GetPVarsRTC and GetVarsRTC hold the same bytes in the table, so either name
                // produces this header.
                getCommand("GetPVarsRTC", ref sendCommand);

                retVal = SendCommandReceiveData(sendCommand, ref clockData, needChecksum.dontneedit);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            return retVal;
        }

        /// <summary>
        /// Sends the PC's local time to the unit clock. The echo check is off, so the result is
        /// false even when the write succeeds.
        /// </summary>
        public Boolean SetClockData()
        {
            Boolean retVal = false;
            try
            {
                int datasize = Marshal.SizeOf(typeof(ClockDataSend)) +COMMAND_SIZE;
                // SendCommandAndData replaces this buffer with its own frame-sized one before
                // anything is read, so this size has no effect on the reply.
                _recvBuffer = new Byte[datasize];

                ClockDataSend clkData = new ClockDataSend();
                // Local time is used, not UTC, so the values written are the PC's local clock
                // readings.
                DateTime now = DateTime.Now;

                if (diagShowCalls)
                    Trace.WriteLine(" Update T4K clock @ " + now.ToString());

                // Each field takes its component straight from DateTime: at 15:07:42, Hours is 15,
                // Minutes is 7 and Seconds is 42. Month runs from 1 to 12 and Date from 1 to 31.
                clkData.Month = now.Month;
                clkData.Date = now.Day;
                // Two-digit year, for example 2024 gives 24. This is only valid for years 2000 to
                // 2255, because the value is marshalled as Int32 but represents a two-digit field.
                clkData.Year = now.Year - 2000;
                clkData.Hours = now.Hour;
                clkData.Minutes = now.Minute;
                clkData.Seconds = now.Second;
                DayOfWeek dow = now.DayOfWeek;
                // DayOfWeek runs from Sunday = 0 to Saturday = 6, so this gives Sunday = 1 through
                // Saturday = 7.
                clkData.Days = (int)dow + 1;
                if (clkData.Days > 7)
                    clkData.Days = 1;

                if (diagShowCalls || diagShowSummary)
                    Debug.WriteLine(" SetClockData");
    
                int structsize = Marshal.SizeOf(typeof(ClockDataSend));
                // 32 + 16 = 48 bytes, and 52 with the CRC. SetParsRTC's length byte, 9, equals 32
                // / 4 + 1.
                int arraylength = structsize + COMMAND_SIZE;

                _xmitBuffer = new Byte[arraylength + 4];
                getCommand("SetParsRTC", ref _xmitBuffer);
                // The reply is still read into _recvBuffer, but nothing here inspects it, so this
                // call does not detect a failed write.
                retVal = SendCommandAndData(_xmitBuffer, clkData, expectCmdEcho.noEchoExpected);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            return retVal;
        }

        public Boolean GetGeneralControlParameters(ref GeneralControlParameters data)
        {
            Boolean retVal = false;
            try
            {
                int datasize = Marshal.SizeOf(typeof(InputMatrix)) + COMMAND_SIZE + 4;  // for crc
                _recvBuffer = new Byte[datasize];

                data = new GeneralControlParameters();

                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetParsGenControl", ref sendCommand);
                // needit makes the request 16 + 64 + 4 = 84 bytes. GetParsGenControl's length byte
                // is 17, one more than the struct's 16 words.
                retVal = SendCommandReceiveData(sendCommand, ref data, needChecksum.needit);
            }
            catch (SystemException e)
            {
                // Only SystemException is caught, so other exception types leave the method. For a
                // caught error the message is traced, Trace.Assert(false) reports a failure to the
                // trace listeners, and false is returned; DefaultExceptionHandler is not
                // consulted.
                Trace.WriteLine(string.Format(" exception in GetGeneralControlParameters() {0}", e.Message));
                Trace.Assert(false);
            }

            return retVal;
        }


        public Boolean SetGeneralControlParameters(ref GeneralControlParameters data)
        {
            Boolean retVal = false;
            try
            {
                // Copying to a local means the ref parameter is only read; the caller's struct is
                // never changed by this call.
                GeneralControlParameters data2 = data;
                int datasize = Marshal.SizeOf(typeof(GeneralControlParameters));
                int size1 = datasize + COMMAND_SIZE;

                // 84 bytes: the header, the 64-byte struct and the CRC. SetParsGenControl's length
                // byte, 17, equals 64 / 4 + 1.
                _xmitBuffer = new Byte[size1 + 4];
                getCommand("SetParsGenControl", ref _xmitBuffer);
                // True only when the unit echoes the header of the frame; an exception is traced
                // and asserted instead of passed to DefaultExceptionHandler.
                retVal = SendCommandAndData(_xmitBuffer, data2, expectCmdEcho.expectEcho);
            }
            catch (SystemException e)
            {
                Trace.WriteLine(string.Format(" exception in SetGeneralControlParameters() {0}", e.Message));
                Trace.Assert(false);
            }

            return retVal;
        }

        /// <summary>
        /// Writes the whole general-control block. Rejecters 1 to 3 are switched on whenever any
        /// x-ray channel is on, and rejecter 4 is always off. All spare fields are sent as zero,
        /// because the struct is freshly created rather than read from the unit first.
        /// </summary>
        public Boolean SetXRayPower(bool ch1, bool ch2, bool ch3, bool ch4)
        {
            if (diagShowCalls)
                Trace.WriteLine(string.Format(" SetXRayPower({0}, {1}, {2}, {3})", ch1.ToString(), ch2.ToString(), ch3.ToString(), ch4.ToString()));
            GeneralControlParameters tgcp = new GeneralControlParameters();
            tgcp.xray1_On_Off = ch1 ? 1 : 0;
            tgcp.xray2_On_Off = ch2 ? 1 : 0;
            tgcp.xray3_On_Off = ch3 ? 1 : 0;
            tgcp.xray4_On_Off = ch4 ? 1 : 0;

            // The non-short-circuit | gives the same result as || for bools here, because all four
            // flags are already evaluated.
            bool anyChannel = (ch1 | ch2 | ch3 | ch4);

            tgcp.Rejecter1_On_Off = anyChannel ? 1 : 0;
            tgcp.Rejecter2_On_Off = anyChannel ? 1 : 0;
            tgcp.Rejecter3_On_Off = anyChannel ? 1 : 0;
            tgcp.Rejecter4_On_Off = 0;

            return SetGeneralControlParameters(ref tgcp);
        }

        public Boolean GetInputMatrixParameters(ref InputMatrix data)
        {
            Boolean retVal = false;
            try
            {
                int datasize = Marshal.SizeOf(typeof(InputMatrix)) + COMMAND_SIZE + 4;  // for crc
                _recvBuffer = new Byte[datasize];

                data = new InputMatrix();

                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetParsInputMatrix", ref sendCommand);
                retVal = SendCommandReceiveData(sendCommand, ref data, needChecksum.needit); // this one returns with crc

            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;
        }

        public Boolean SetInputMatrixParameters(ref InputMatrix data)
        {
            Boolean retVal = false;
            try
            {
                InputMatrix data2 = data;
                int datasize = Marshal.SizeOf(typeof(InputMatrix));
                int size1 = datasize + COMMAND_SIZE;

                _xmitBuffer = new Byte[size1 + 4];
                getCommand("SetParsInputMatrix", ref _xmitBuffer);
                retVal = SendCommandAndData(_xmitBuffer, data2, expectCmdEcho.expectEcho);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;
        }

        public Boolean GetParsOptinAll(ref DigitalInputParametersSP dat)
        {
            Boolean retVal = false;
            try
            {
                int datasize = Marshal.SizeOf(typeof(DigitalInputParametersSP)) +COMMAND_SIZE + 4;
                if (diagShowCalls)
                    Debug.WriteLine(" GetParsOptinAll");
                _recvBuffer = new Byte[datasize];

                dat = new DigitalInputParametersSP();

                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetParsOptinAll", ref sendCommand);
                retVal = SendCommandReceiveData(sendCommand, ref dat, needChecksum.needit);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;

        }

        public Boolean SetParsOptinAll(ref DigitalInputParametersSP dat)
        {
            Boolean retVal = false;
            try
            {
                DigitalInputParametersSP dat2 = dat;
                int datasize = Marshal.SizeOf(typeof(DigitalInputParametersSP));
                int size1 = datasize + COMMAND_SIZE;

                _xmitBuffer = new Byte[size1 + 4];
                getCommand("SetParsOptinAll", ref _xmitBuffer);
                retVal = SendCommandAndData(_xmitBuffer, dat2, expectCmdEcho.expectEcho);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;
        }

        public Boolean GetXRayParameters(ref XRayParametersSP XRdata)
        {
            Boolean retIt = false;
            try
            {
                if (diagShowCalls || diagShowSummary)
                    Debug.WriteLine(" GetXRayparameters()");

                int datasize = Marshal.SizeOf(typeof(XRayParametersSP)) +COMMAND_SIZE + 4;
                _recvBuffer = new Byte[datasize];

                XRdata = new XRayParametersSP();
                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetParsXRay", ref sendCommand);
                retIt = SendCommandReceiveData(sendCommand, ref XRdata, needChecksum.needit);

            }
            catch (SystemException e)
            {
                Trace.WriteLine(string.Format(" exception in GetXRayParameters() {0}", e.Message));
                Trace.Assert(false);
            }

            return retIt;
        }

        public Boolean SetXRayParameters(ref XRayParametersSP XRdata)
        {
            Boolean retIt = false;
            try
            {
                if (diagShowCalls || diagShowSummary)
                    Debug.WriteLine(" SetXRayparameters()");

                XRayParametersSP XRdata2 = XRdata;

                int datasize = Marshal.SizeOf(typeof(XRayParametersSP));
                int size1 = datasize + COMMAND_SIZE;

                _xmitBuffer = new Byte[size1 + 4];
                getCommand("SetParsXRay", ref _xmitBuffer);
                retIt = SendCommandAndData(_xmitBuffer, XRdata2, expectCmdEcho.expectEcho);
            }
            catch (SystemException e)
            {
                Trace.WriteLine(string.Format(" exception in SetXRayParameters() {0}", e.Message));
                Trace.Assert(false);
            }

            return retIt;
        }

        public Boolean GetForceSensorData(ref DSC_PBI_ForceParametersSP Fdata)
        {
            return false;
        }

        public Boolean GetXRayCalibration(ref XRayCalibrationSP data)
        {
            Boolean retVal = false;
            try
            {
                int datasize = Marshal.SizeOf(typeof(XRayCalibrationSP)) +COMMAND_SIZE;
                _recvBuffer = new Byte[datasize + 4];

                data = new XRayCalibrationSP();
                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetParsXRayCal", ref sendCommand);
                retVal = SendCommandReceiveData(sendCommand, ref data, needChecksum.needit);

            }
            catch (SystemException e)
            {
                Trace.WriteLine(string.Format(" exception in GetXRayForce() {0}", e.Message));
                Trace.Assert(false);
            }

            return retVal;

        }

        public Boolean GetXRayReference(ref XRayReferenceSP data)
        {
            Boolean retVal = false;
            try
            {
                int datasize = Marshal.SizeOf(typeof(XRayReferenceSP)) +COMMAND_SIZE;
                _recvBuffer = new Byte[datasize + 4];

                data = new XRayReferenceSP();
                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetParsXRayRef", ref sendCommand);
                retVal = SendCommandReceiveData(sendCommand, ref data, needChecksum.needit);

            }
            catch (SystemException e)
            {
                Trace.WriteLine(string.Format(" exception in GetXRayReference() {0}", e.Message));
                Trace.Assert(false);
            }

            return retVal;
        }

        public Boolean GetXRayForce(ref XRayForceSP data)
        {
            Boolean retVal = false;
            try
            {
                int datasize = Marshal.SizeOf(typeof(XRayForceSP)) +COMMAND_SIZE;
                _recvBuffer = new Byte[datasize + 4];

                data = new XRayForceSP();
                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetParsXRayForce", ref sendCommand);
                retVal = SendCommandReceiveData(sendCommand, ref data, needChecksum.needit);

            }
            catch (SystemException e)
            {
                Trace.WriteLine(string.Format(" exception in GetXRayForce() {0}", e.Message));
                Trace.Assert(false);
            }

            return retVal;

        }

        public Boolean SetXRayForce(ref XRayForceSP data)
        {
            Boolean retVal = false;
            try
            {
                XRayForceSP data2 = data;

                int datasize = Marshal.SizeOf(typeof(XRayParametersSP));
                int size1 = datasize + COMMAND_SIZE;

                _xmitBuffer = new Byte[size1 + 4];

                getCommand("SetParsXRayForce", ref _xmitBuffer);
                retVal = SendCommandAndData(_xmitBuffer, data2, expectCmdEcho.expectEcho);
            }
            catch (SystemException e)
            {
                Trace.WriteLine(string.Format(" exception in SetXRayForce() {0}", e.Message));
                Trace.Assert(false);
            }

            return retVal;


        }

        public Boolean GetXRayControlParameters(ref XRayControlParametersSP XRdata)
        {
            Boolean retVal = false;
            try
            {
                int datasize = Marshal.SizeOf(typeof(XRayControlParametersSP)) +COMMAND_SIZE;
                _recvBuffer = new Byte[datasize + 4];

                XRdata = new XRayControlParametersSP();
                

                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetParsXRayControl", ref sendCommand);

                retVal = SendCommandReceiveData(sendCommand, ref XRdata, needChecksum.needit);

            }
            catch (SystemException e)
            {
                Trace.WriteLine(string.Format(" exception in GetXRayControlParameters() {0}", e.Message));
                Trace.Assert(false);
            }

            return retVal;

        }

        public Boolean SetXRayControlParameters(ref XRayControlParametersSP XRdata)
        {
            Boolean retVal = false;
            try
            {
                XRayControlParametersSP XRdata2 = XRdata;

                int datasize = Marshal.SizeOf(typeof(XRayParametersSP));
                int size1 = datasize + COMMAND_SIZE;

                _xmitBuffer = new Byte[size1 + 4];

                getCommand("SetParsXRayControl", ref _xmitBuffer);
                retVal = SendCommandAndData(_xmitBuffer, XRdata2, expectCmdEcho.expectEcho);
            }
            catch (SystemException e)
            {
                Trace.WriteLine(string.Format(" exception in SetXRayParameters() {0}", e.Message));
                Trace.Assert(false);
            }

            return retVal;

        }

        public Boolean GetHighFrequencySensorData(ref HighFreqParametersSP HFdata)
        {
            Boolean retVal = false;
            try
            {
                int datasize = Marshal.SizeOf(typeof(HighFreqParametersSP)) +COMMAND_SIZE;
                _recvBuffer = new Byte[datasize];

                HFdata = new HighFreqParametersSP();
                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetParsHighFrequ", ref sendCommand);
                retVal = SendCommandReceiveData(sendCommand, ref HFdata, needChecksum.dontneedit);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            return retVal;
        }

        public Boolean SetHighFrequencySensorData(ref HighFreqParametersSP HFdata)
        {
            Boolean retVal = false;
            try
            {
                HighFreqParametersSP HFdata2 = HFdata;
                int datasize = Marshal.SizeOf(typeof(HighFreqParametersSP));
                int size1 = datasize + COMMAND_SIZE;

                _xmitBuffer = new Byte[size1+4];
                getCommand("SetParsHighFrequ", ref _xmitBuffer);
                retVal = SendCommandAndData(_xmitBuffer, HFdata2, expectCmdEcho.expectEcho);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;


        }


        /// <summary>
        /// Only the trigger source and fixed test intervals of 5 and 10 are set. All other fields,
        /// including the spares, are sent as zero, replacing whatever the unit held.
        /// </summary>
        public Boolean SetTriggerCommand(TriggerType internalNotExternalTrigger)
        {
            Boolean retVal = false;
            try
            {
                if (diagShowCalls || diagShowSummary)
                    Debug.WriteLine(" SetTriggerCommand(" + internalNotExternalTrigger + ")");
                TriggerParametersSP trigset;
                trigset = new TriggerParametersSP();
                // internal_ is sent as 0 and external_ as 1.
                trigset.IntExtVirtualTriggers = (internalNotExternalTrigger == TriggerType.internal_) ? 0 : 1;
                trigset.IntExtVirtualTriggersTest = 0;
                trigset.TriggerIntervalTest = 5;
                trigset.TriggerIntervalTest2 = 10;


                int datasize = Marshal.SizeOf(typeof(TriggerParametersSP));
                int size1 = datasize + COMMAND_SIZE;

                _xmitBuffer = new Byte[size1 + 4];

                getCommand("SetParsTrigger", ref _xmitBuffer);
                retVal = SendCommandAndData(_xmitBuffer, trigset, expectCmdEcho.expectEcho);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            return retVal;

        }

        /// <summary>
        /// Channel data is requested by putting dcChannelSelect in the category byte. The reply is
        /// expected as [16-byte echo][DCChannelData]. retVal is set to true regardless of the echo,
        /// because SendGenericCommand does not check it.
        /// </summary>
        public Boolean GetDCVarsCommand(out DCChannelData dcChannelData, out Byte[] parseBuffer, int dcChannelSelect)
        {    
            if (diagShowCalls)
            {
                Trace.WriteLine(" [[ GetDCVarsCommand ]]");
            }
            Boolean retVal = false;

            dcChannelData = new DCChannelData();
            parseBuffer = new Byte[Marshal.SizeOf(typeof(DCChannelData))];
            try
            {
                int datasize = Marshal.SizeOf(typeof(DCChannelData)) +COMMAND_SIZE;
                _recvBuffer = new Byte[datasize];

                // set up command.  the parameter order is:
                // command[0], address, echo, transferPC2U, transferU2PC, category, 
                // subType, length, packetDataHiByte, dataCategory1, dataCategory2, dataCategory3
                SendGenericCommand('a', 1, 1, 1, 1, 0, dcChannelSelect, 0, (Byte)(64), 0, 0, 0, 'v', 0, 0, datasize);
                for (int i = 0; i < Marshal.SizeOf(typeof(DCChannelData)); i++)
                {
                    // Skips the 16-byte echoed command at the start of the reply.
                    parseBuffer[i] = _recvBuffer[i + COMMAND_SIZE];
                }
                dcChannelData = RawDataToObject<DCChannelData>(ref parseBuffer);
                retVal = true;

            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;
        }

        public Boolean SetXRayCeilingValue()
        {
            Boolean retVal = false;
            Byte[] sendCommand = new Byte[COMMAND_SIZE];
            getCommand("ActSetXrayCeilingValue", ref sendCommand);
            retVal = SendCommand(sendCommand, COMMAND_SIZE, expectCmdEcho.expectEcho);
            return retVal;
        }

        public Boolean SetXRayEmptyFullValues()
        {
            Boolean retVal = false;
            Byte[] sendCommand = new Byte[COMMAND_SIZE];
            getCommand("ActSetEmptyFullValue", ref sendCommand);
            retVal = SendCommand(sendCommand, COMMAND_SIZE, expectCmdEcho.expectEcho);

            return retVal;
        }

        public Boolean ClearInputSensorMatrix()
        {
            Boolean retVal = false;
            Byte[] sendCommand = new Byte[COMMAND_SIZE];

            getCommand("ActClearMatrix", ref sendCommand);
            retVal = SendCommand(sendCommand, COMMAND_SIZE, expectCmdEcho.expectEcho);

            return retVal;
        }

        /// <summary>
        /// The sensor id and channel are sent as two UInt32 values using the HF matrix-sensor table
        /// entry.
        /// </summary>
        public Boolean AddMatrixSensor(SensorIdentification sensorID, int whichChannel)
        {
            Boolean retVal = false;
            try
            {
                if (diagShowCalls)
                    Debug.WriteLine(string.Format("AddMatrixSensor called with  "
                        + " {0}  "
                        + "  Chnl {1}  ", (int)sensorID,
                        whichChannel));
                ActionAddAMatrixSensorSP AAMSsp;
                AAMSsp = new ActionAddAMatrixSensorSP();
                AAMSsp.FUNCTAssign = (UInt32)sensorID;
                AAMSsp.REFChnlAssign = (UInt32)whichChannel;

                int datasize = Marshal.SizeOf(typeof(ActionAddAMatrixSensorSP));
                int size1 = datasize + COMMAND_SIZE;

                _xmitBuffer = new Byte[size1 + 4];

                getCommand("ActAdd_HF_MatrixSensor", ref _xmitBuffer);
                retVal = SendCommandAndData(_xmitBuffer, AAMSsp, expectCmdEcho.expectEcho);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;
        }

        public Boolean GetShaftEncoderVariables(ref ShaftEncoderVariables sev)
        {
            Boolean retIt = false;
            sev = new ShaftEncoderVariables();
            try
            {
                int datasize = Marshal.SizeOf(typeof(ShaftEncoderVariables)) +COMMAND_SIZE;
                _recvBuffer = new Byte[datasize];

                sev = new ShaftEncoderVariables();
                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetDVarsShaft", ref sendCommand);
                retIt = SendCommandReceiveData(sendCommand, ref sev, needChecksum.dontneedit);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            return retIt;
        }

        public Boolean GetXRayVariables(ref XRayVariables sev)
        {
            Boolean retIt = false;
            sev = new XRayVariables();
            try
            {
                int datasize = Marshal.SizeOf(typeof(XRayVariables)) +COMMAND_SIZE;
                _recvBuffer = new Byte[datasize];

                sev = new XRayVariables();
                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetDVarsXRay", ref sendCommand);
                retIt = SendCommandReceiveData(sendCommand, ref sev, needChecksum.dontneedit);
            }
            catch (System.SystemException e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            return retIt;
        }

        public Boolean GetHighFrequencyCommand(ref HighFrequencySensorVariablesSP data)
        {
            if (diagShowCalls)
            {
                Trace.WriteLine(" [[ GetDVarsHighFrequ ]]");
            }
            Boolean retVal = false;

            try
            {
                int datasize = Marshal.SizeOf(typeof(HighFrequencySensorVariablesSP)) + COMMAND_SIZE + 4;
                if (diagShowCalls)
                    Debug.WriteLine(" GetHighFrequencyCommand");
                _recvBuffer = new Byte[datasize];

                data = new HighFrequencySensorVariablesSP();
                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand("GetDVarsHighFrequ", ref sendCommand);
                retVal = SendCommandReceiveData(sendCommand, ref data, needChecksum.needit);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;
        }

        /// <summary>
        /// commandName must be a table name. An unknown name leaves sendCommand all zero apart from
        /// byte 15, and that frame is still sent.
        /// </summary>
        public Boolean GetWaveform(String commandName, ref SensorWaveformsAndVars theWave)
        {
            Boolean retVal = false;
            try
            {
                int recvSize = Marshal.SizeOf(typeof(SensorWaveformsAndVars)) + COMMAND_SIZE;
                _recvBuffer = new Byte[recvSize];

                theWave = new SensorWaveformsAndVars();
                Byte[] sendCommand = new Byte[COMMAND_SIZE];
                getCommand(commandName, ref sendCommand);
                retVal = SendCommandReceiveData(sendCommand, ref theWave, needChecksum.dontneedit);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;
        }
        #endregion

        #region TCP/IP comm functions


        /// <summary>Reads into _recvBuffer until length bytes have arrived or no new byte arrives
        /// within quietMs milliseconds, so a silent unit cannot block the caller.</summary>
        private void ReadUntilQuiet(int length, int quietMs)
        {
            NetworkStream stream = _TcpSetupChannel.GetStream();
            int received = 0;
            DateTime deadline = DateTime.Now.AddMilliseconds(quietMs);
            while (received < length && DateTime.Now < deadline)
            {
                if (_TcpSetupChannel.Available > 0)
                {
                    int got = stream.Read(_recvBuffer, received, length - received);
                    if (got <= 0)
                        break;
                    received += got;
                    deadline = DateTime.Now.AddMilliseconds(quietMs);
                }
                else
                    Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Sends sendLength bytes of _xmitBuffer on the setup channel, waits 500 ms, then reads up
        /// to returnLength bytes into _recvBuffer. The result is true only when an echo is expected
        /// and the first 16 received bytes equal the first 16 sent. With noEchoExpected the result
        /// stays false even when the transfer succeeds. _recvBuffer must be at least returnLength
        /// long.
        /// </summary>
        public Boolean sendReceive(int sendLength, expectCmdEcho expectCmdEcho, int returnLength)
        {

            if (diagShowCalls)
                Trace.WriteLine(" [[ sendReceive ]]");
            Boolean retVal = false;
            try
            {
                String outstr = "";
                int i;

                for (i = 0; i < sendLength; i++)
                    outstr += GetHex(_xmitBuffer[i]) + " ";
                outstr += string.Format("; length = {0}", sendLength);

                DateTime then = DateTime.Now;
                if (diagShowCalls)
                    Debug.WriteLine(then.ToString() + " - " + outstr);

                // Fixed pause between the write and the read, giving the unit time to answer. Each
                // exchange therefore takes at least half a second.
                const int ticks = 500;

                lock (lockT4kTransfers)
                {
                if (_TcpSetupChannel != null && _TcpSetupChannel.Connected == true)
                {
                    try
                    {
                        // The outer lock holds the channel from the write through the echo check.
                        // _xmitBuffer and _recvBuffer are instance fields that callers fill before
                        // this call, so two calls on one instance at the same time can still
                        // overwrite each other's buffers before reaching the lock.
                        lock (lockT4kTransfers)
                        {
                            _TcpSetupChannel.GetStream().Write(_xmitBuffer, 0, sendLength);
                        }
                    } catch (Exception exc)
                    {

                        Trace.WriteLine(string.Format("{0} ---  {1}", exc.GetBaseException().Message, exc.Message));
                    }
                }
                Thread.Sleep(ticks);

                // Clearing first means bytes that are never received stay zero, instead of keeping
                // data from an earlier reply.
                for (i = 0; i < returnLength; i++)
                    _recvBuffer[i] = 0;
                lock (lockT4kTransfers)
                {
                    if (_TcpSetupChannel != null && _TcpSetupChannel.Connected == true)

                    {

                        // Bytes that never arrive stay zero.
                        ReadUntilQuiet(returnLength, ticks);

                    }
                }
                String outstr2 = "";
                for (i = 0; i < returnLength; i++)
                {
                    String hstr = String.Format("{0:X} ", _recvBuffer[i]);
                    while (hstr.Length < 3)
                        hstr = "0" + hstr;
                    outstr2 += hstr;
                    if (i == 16)
                        outstr += " - ";
                }
                if (diagShowCalls)
                    Debug.WriteLine(" ===========  ");
                if (expectCmdEcho == expectCmdEcho.expectEcho)
                {
                    Boolean goodEcho = true;
                    for (i = 0; i < COMMAND_SIZE; i++)
                    {
                        if (_xmitBuffer[i] != _recvBuffer[i])
                            goodEcho = false;
                    }
                    if (goodEcho == true)
                        retVal = true;
                }
                }
            }
            catch (System.Exception e)
            {
                retVal = false;
                Trace.WriteLine(string.Format(" {0} Error in T4K.sendReceive: {1}", DateTime.Now.ToString(), e.Message));
                // Clearing the client makes _IsSetupChannelConnected report false and skips
                // further I/O until a new connection is made. The old client is not closed here.
                _TcpSetupChannel = null; // force reconnect

                // The counter is never reset. Once it passes 12, every later failure also logs the
                // "max errors" line.
                sendReceiveErrorCount++;
                if (sendReceiveErrorCount > 12)
                {
                    Trace.WriteLine(string.Format("Max errors reached in T4K.sendReceive."));
                }
                // Non-fatal errors are swallowed and reported only through the false return. Fatal
                // ones are rethrown after the client has been cleared.
                if (DefaultExceptionHandler.IsFatalException(e))
                    throw;
            }
            return retVal;
        }

        #endregion

        #region low level send/recieve
        /// <summary>
        /// Fills the 16-byte header in buildArray and writes the checksum into byte 15. buildArray
        /// must be at least 16 bytes long; any bytes after 15 are left for the caller's data.
        /// returnLength is not used here.
        /// </summary>
        private void BuildGenericCommand(char cmdLow,
                                           int unitAddress,
                                           int T4KEchoesCommand,
                                           int PCtoUnit,
                                           int dataToPC,
                                           int dataToUnit,
                                           int dataCategory, int categorySubType,
                                           int packetLengthLowByte, int packetDataHighByte,
                                           int quadPacketAddressLow, int quadPacketAddressHigh,
                                           char commandCodeOffset,
                                           Byte OneToShowPacketError, Byte lastPacketSent,
                                           int returnLength, ref Byte[] buildArray)
        {
            try
            {
                if (diagShowCalls)
                {
                    Trace.WriteLine(" [[ BuildGenericCommand ]]");
                }
                buildArray[0] = (byte)cmdLow;
                buildArray[1] = (Byte)unitAddress;
                buildArray[2] = (Byte)(T4KEchoesCommand);
                buildArray[3] = (Byte)PCtoUnit;
                buildArray[4] = (Byte)dataToPC;
                buildArray[5] = (Byte)dataToUnit;
                buildArray[6] = (Byte)dataCategory;
                buildArray[7] = (Byte)categorySubType;
                // Example: 128 units of 4 bytes make 512 bytes.
                buildArray[8] = (Byte)packetLengthLowByte;         // in 4-byte units.  A halfKbyte = 128 blocks
                buildArray[9] = (Byte)packetDataHighByte;
                buildArray[10] = (Byte)quadPacketAddressLow;          // in 4-byte units
                buildArray[11] = (Byte)quadPacketAddressHigh;
                buildArray[12] = (Byte)commandCodeOffset;         // dunno what this one means
                buildArray[13] = OneToShowPacketError; // 1 to show packet error, otherwise 0
                buildArray[14] = lastPacketSent;               // 1 IF the last packet, otherwise 0
                AppendChecksumTo16ByteCommand(ref buildArray);

                // Lookup is used only for the diagnostic trace. An empty result means no table
                // entry has the same bytes 0, 6 and 12.
                string commandNames = FindEntryInList(ref buildArray);
                if (commandNames != "")
                {
                    if (diagShowCalls)
                        Debug.WriteLine(string.Format(" About to send T4k command {0} : address= 0x{1:x} ", commandNames.Substring(0, Math.Min(commandNames.Length, 30)), buildArray[6]));

                    if (diagShowCalls)
                        Debug.WriteLine(string.Format("  (16 byte command =  cmd {0}  {1} command of size {0} @ {1} ",
                             GetHexStringOfByteArray(buildArray, 16), buildArray[12], buildArray[1]));
                }
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        /// <summary>
        /// Copies Marshal.SizeOf(T) bytes of the struct into the start of bytes. The array must be
        /// at least that long; any bytes after the struct are left as they were.
        /// </summary>
        Byte[] CopyStructToByteArray<T>(T val, ref Byte[] bytes)
        {
            int rawsize = Marshal.SizeOf(typeof(T));
            int size = rawsize;
            IntPtr buffer = Marshal.AllocHGlobal(size);
            // false because the fresh unmanaged block holds no earlier structure whose contents
            // would need freeing.
            Marshal.StructureToPtr(val, buffer, false);
            Marshal.Copy(buffer, bytes, 0, rawsize);
            Marshal.FreeHGlobal(buffer);
            return bytes;
        }

        /// <summary>
        /// Wire layout is [16-byte command][struct bytes][4 CRC bytes]. The command must already be
        /// in _xmitBuffer, which must be at least 16 + Marshal.SizeOf(T) + 4 bytes long. The
        /// command parameter is not read; only _xmitBuffer is sent.
        /// </summary>
        Boolean SendCommandAndData<T>(Byte[] command, T dataStruct, expectCmdEcho eec) where T : struct
        {
            Boolean retVal = false;
            try
            {
                // Copy the structure into the xmit buffer, insert the command into the xmit buffer, and send it all out
                int structSize = Marshal.SizeOf(typeof(T));
                Byte[] dataBuffer = new Byte[structSize + 4];
                CopyStructToByteArray(dataStruct, ref dataBuffer);

                CRC16 crcInstance = new CRC16();
                Byte[] crc = new Byte[4];

                // The CRC covers only the struct bytes, not the 16-byte header, which has its own
                // zero-sum checksum in byte 15.
                crc = crcInstance.ComputeCRC(dataBuffer, 0, dataBuffer.Length - 4);

                for (int i = 0; i < 4; i++)
                {
                    dataBuffer[dataBuffer.Length - 4 + i] = crc[i];
                }

                for (int i = 0; i < structSize + 4; i++)
                {
                    _xmitBuffer[COMMAND_SIZE + i] = dataBuffer[i];
                }

                // The reply buffer is as long as the whole sent frame, because the unit is
                // expected to echo the full frame and the echo check compares its first 16 bytes.
                _recvBuffer = new Byte[COMMAND_SIZE + structSize + 4]; // for crc

                retVal = SendXmitBuffer(COMMAND_SIZE + structSize + 4, eec);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;

        }

        private Boolean SendXmitBuffer(int cmdLength, expectCmdEcho expected)
        {
            if (diagShowCalls)
            {
                Trace.WriteLine(" [[ SendXmitBuffer ]]");
            }
            Boolean retVal = false;

            retVal = sendReceive(cmdLength, expected, cmdLength);

            return retVal;

        }

        #region command send receive

        /// <summary>
        /// Sends the 16-byte command and expects a reply of [16-byte echo][struct bytes], plus 4
        /// CRC bytes when needit is given. Only the struct bytes are decoded. The trailing CRC is
        /// received but not checked. The struct is filled even when the echo did not match, so
        /// check the return value before trusting it.
        /// </summary>
        private Boolean SendCommandReceiveData<T>(Byte[] command, ref T dataStruct, needChecksum expectChecksum) where T : struct

       {
            Boolean retVal = false;
            int datasize = Marshal.SizeOf(typeof(T));
            Byte[] sdata = new Byte[datasize];
            // Example: a 64-byte struct with needit gives 16 + 64 + 4 = 84 bytes requested.
            int size1 = datasize + COMMAND_SIZE + (expectChecksum == needChecksum.needit ? 4 : 0);
            if (diagShowCalls)
                Debug.WriteLine(" SendCommandReceiveData");
            // The caller must already have sized _recvBuffer to at least size1 bytes, because
            // sendReceive reads into it without resizing.
            retVal = SendCommand(command, size1, expectCmdEcho.expectEcho);


            Byte b = _recvBuffer[14];  // last one sent flag 0x01

            if (diagShowCalls)
                Debug.WriteLine(" Still SendCommandReceiveData");

            for (int i = 0; i < datasize; i++)
            {
                // Data starts right after the 16-byte echoed command.
                sdata[i] = _recvBuffer[i + COMMAND_SIZE];
            }
            dataStruct = RawDataToObject<T>(ref sdata);

            return retVal;
        }


        private Boolean SendCommand(Byte[] cmd, int returnLength, expectCmdEcho expected)
        {
            if (diagShowCalls)
            {
                Trace.WriteLine(" [[ SendCommand ]]");
            }
            Boolean retVal = false;
            // Only the 16-byte header is sent. Any data a caller needs must go through
            // SendCommandAndData instead.
            _xmitBuffer = new Byte[COMMAND_SIZE];
            for (int i = 0; i < COMMAND_SIZE; i++)
                _xmitBuffer[i] = cmd[i];
            // Recomputed here, so callers may edit header bytes after getCommand.
            AppendChecksum(COMMAND_SIZE);
            retVal = sendReceive(COMMAND_SIZE, expected, returnLength);
            return retVal;
        }

        /// <summary>
        /// Builds and sends a header from raw field values, with no table lookup. The echo check is
        /// off, so the result is true only through paths that never set it, and callers must judge
        /// success from the received data. _recvBuffer must already hold at least returnLength
        /// bytes.
        /// </summary>
        private Boolean SendGenericCommand(char cmdLow,
                                           int unitAddress,
                                           int unitToPC,
                                           int PCtoUnit,
                                           int dataToPC,
                                           int dataToUnit,
                                           int dataCategory, int categorySubType,
                                           int packetLengthLowByte, int packetDataHighByte,
                                           int quadPacketAddressLow, int quadPacketAddressHigh,
                                           char commandCodeOffset,
                                           Byte packetError, Byte lastPacketSent, // dunno what this is used for
                                           int returnLength)
        {
            Boolean retVal = false;
            try
            {
                if (diagShowCalls)
                {
                    Trace.WriteLine(" [[ SendGenericCommand ]]");
                }
                _xmitBuffer = new Byte[COMMAND_SIZE];
                _xmitBuffer[0] = (byte)cmdLow;
                _xmitBuffer[1] = (Byte)unitAddress;
                _xmitBuffer[2] = (Byte)unitToPC;
                _xmitBuffer[3] = (Byte)PCtoUnit;
                _xmitBuffer[4] = (Byte)dataToPC;
                _xmitBuffer[5] = (Byte)dataToUnit;
                _xmitBuffer[6] = (Byte)dataCategory;
                _xmitBuffer[7] = (Byte)categorySubType;
                _xmitBuffer[8] = (Byte)packetLengthLowByte;         // in 4-byte units.  A halfKbyte = 128 blocks
                _xmitBuffer[9] = (Byte)packetDataHighByte;
                _xmitBuffer[10] = (Byte)quadPacketAddressLow;          // in 4-byte units
                _xmitBuffer[11] = (Byte)quadPacketAddressHigh;
                _xmitBuffer[12] = (Byte)commandCodeOffset;         // dunno what this one means
                _xmitBuffer[13] = packetError; // 1 to show packet error, otherwise 0
                _xmitBuffer[14] = lastPacketSent;               // 1 IF the last packet, otherwise 0
                // Byte 15 must be computed after bytes 0 to 14 are all set.
                AppendChecksum(COMMAND_SIZE);

                retVal = sendReceive(COMMAND_SIZE, expectCmdEcho.noEchoExpected, returnLength);
                string commandNames = FindEntryInList(ref _xmitBuffer);
                if (commandNames != "")
                {
                    if (diagShowCalls)
                        Debug.WriteLine(string.Format(" About to send T4k command {0} : address= 0x{1:x} ", commandNames.Substring(0, Math.Min(commandNames.Length, 30)), _xmitBuffer[6]));

                    if (diagShowCalls)
                        Debug.WriteLine(string.Format("  (16 byte command =  cmd {0}  {1} command of size {0} @ {1} ",
                             GetHexStringOfByteArray(_xmitBuffer, 16), _xmitBuffer[12], _xmitBuffer[1]));
                }
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            return retVal;
        }

        /// <summary>
        /// Sends only the first 16 bytes of sendCommand, after re-checksumming them, and reads
        /// returnLength bytes. Any data after byte 15 of sendCommand is not sent.
        /// </summary>
        private Boolean SendOutputBuffer(int returnLength, ref Byte[] sendCommand)
        {
            if (diagShowCalls)
            {
                Trace.WriteLine(" [[ SendOutputBuffer ]]");
            }
            Boolean retVal = false;
            try
            {
                _xmitBuffer = new Byte[COMMAND_SIZE];
                for (int i = 0; i < COMMAND_SIZE; i++)
                    _xmitBuffer[i] = sendCommand[i];
                AppendChecksum(COMMAND_SIZE);

                retVal = sendReceive(COMMAND_SIZE, expectCmdEcho.noEchoExpected, returnLength);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;
        }


        #endregion

        #endregion

        #region server-client connect

        public int DataChannelPortNumber
        {
            get { return TalleLixT4Kcomm.dataChannelPortNumber; }
        }

        #region ethernet
        public Boolean _IsSetupChannelConnected
        {
            get { return (_TcpSetupChannel != null && _TcpSetupChannel.Connected == true); }
        }


        /// <summary>
        /// The try guards against reading Connected on a client that has already been disposed.
        /// </summary>
        public Boolean _IsDataChannelConnected
        {
            get
            {
                try
                {
                    return (_TcpDataChannel != null && _TcpDataChannel.Connected == true);
                }catch(Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Connects the setup channel on port 4000 during construction. Failure is not reported
        /// here; check _IsSetupChannelConnected afterwards.
        /// </summary>
        public TalleLixT4Kcomm(UInt32 TCP_Address)
        {
            try
            {
                m_TCP_Address = TCP_Address;

                ConnectToT4000(ref _TcpSetupChannel, TalleLixT4Kcomm.setupChannelPortNumber);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        /// <summary>
        /// The string must parse as an IP address; otherwise IPAddress.Parse throws inside
        /// ConnectToT4000, and the handler decides whether that exception propagates.
        /// </summary>
        public TalleLixT4Kcomm(string newIpAddress)
        {
            try
            {
                m_IP_Address = newIpAddress;

                ConnectToT4000(ref _TcpSetupChannel, TalleLixT4Kcomm.setupChannelPortNumber);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        public void CloseSetupChannelConnection()
        {
            try
            {
                if (_TcpSetupChannel != null && _TcpSetupChannel.Connected == true)
                {
                    CloseConnection(ref _TcpSetupChannel);
                }
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        // receivebuffer is used in a few of the places that call this fn
        public Boolean ConnectToT4000(ref TcpClient client, Int32 portToTry)
        {
            Boolean rBol = false;
            try
            {
                if (m_TCP_Address == 0)
                {
                    if (m_IP_Address.Length > 0)
                    current_EP = new IPEndPoint(IPAddress.Parse(m_IP_Address), portToTry);
                }
                else
                    current_EP = new IPEndPoint(m_TCP_Address, portToTry);
                try
                {
                    client = new TcpClient();
                    client.Connect(current_EP);
                }
                catch (Exception e)
                {   Trace.WriteLine(string.Format(" GUI ConnectToT4000 Can't open port. Error = {0};  EP = {1}", 
                    e.Message, (current_EP == null) ? " ? " : current_EP.ToString()));
                    return rBol;
                }
                // Nagle is disabled so the short 16-byte commands leave immediately instead of
                // being held back to be combined.
                client.NoDelay = true;

                Thread.Sleep(500);
                if (client != null && client.Connected == true)
                {
                    Trace.WriteLine(string.Format(" GUI ConnectToT4000 connected to port {0}",
                        (current_EP == null) ? " ? " : current_EP.ToString()));
                    rBol = true;
                    // Anything already waiting on a fresh connection would otherwise be read as
                    // the first command's echo.
                    PurgeGarbage(ref client);
                }
                else
                    Trace.WriteLine(string.Format(" GUI ConnectToT4000 NOT CONNECTED to port {0}",
                        (current_EP == null) ? " ? " : current_EP.ToString()));
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return rBol;
        }

        /// <summary>
        /// Discards up to 20 single bytes that are already waiting. It stops early when nothing is
        /// available or a read does not finish within RECV_WAIT_TIME. It uses _recvBuffer as
        /// scratch, so its earlier contents are lost.
        /// </summary>
        private void PurgeGarbage(ref TcpClient client)
        {
            try
            {
                // extra code to gobble away any bytes in the pipe from bad commands 
                Boolean discardPipeFudge = true;
                for (int qqq = 0; discardPipeFudge == true && qqq < 20; ++qqq)
                {
                    int size1 = 1;
                    if (client.Available > 0)
                    {
                        IAsyncResult RecvResult = client.GetStream().BeginRead(_recvBuffer, 0, size1, null, null);

                        discardPipeFudge = RecvResult.AsyncWaitHandle.WaitOne(RECV_WAIT_TIME, true);

                        client.GetStream().EndRead(RecvResult);
                    }
                }
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        /// <summary>
        /// Binds a local UDP client to the given port on m_TCP_Address. client is never null after
        /// the constructor succeeds, so the failure branch is reached only through the exception
        /// path.
        /// </summary>
        public Boolean ConnectToT4000DataPort(ref UdpClient client, Int32 portToTry)
        {
            Boolean rBol = false;
            try
            {
                IPEndPoint host = new IPEndPoint(m_TCP_Address, portToTry);

                client = new UdpClient(host);
                Thread.Sleep(500); 
                if (client != null)
                {
                    Trace.WriteLine(string.Format(" GUI ConnectToT4000DataPort connected to port {0}", host.ToString()));
                    rBol = true;
                }
                else
                    Trace.WriteLine(string.Format(" GUI ConnectToT4000DataPort NOT CONNECTED to port {0}", host.ToString()));
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return rBol;
        }

        public void CloseConnectionDataPort(ref UdpClient connection)
        {
            try
            {
                if (connection != null)
                { 
                    connection.Close();
                    connection = null;
                }
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        /// <summary>
        /// Closes only connected clients. A client that exists but is not connected is neither
        /// closed nor cleared.
        /// </summary>
        private void CloseConnection(ref TcpClient connection)
        {
            try
            {
                if (connection != null && connection.Connected == true)
                {
                    connection.Close();
                    connection = null;
                }
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        /// <summary>
        /// Destructor for TalleLixT4Kcomm 
        /// connections & such are closed out
        /// </summary>
        ~TalleLixT4Kcomm()
        {
            CloseConnection(ref _TcpSetupChannel);
            CloseConnection(ref _TcpDataChannel);
        }
        public void SetupStreaming()
        {
        }

        /// <summary>
        /// Builds one stream-control frame for the four DC channels and sends it directly on the
        /// setup channel, bypassing sendReceive. It reads back a 16-byte reply but does not check
        /// it. Throws through the handler if the setup channel is null.
        /// </summary>
        public unsafe void SendStreamingCommand(bool startNotStop1, bool startNotStop2, bool startNotStop3, bool startNotStop4, streamToSerialOutput streamToWhichSerial)
        {
            try
            {
                // the parameter order is:
                // command, address, echo, transferPC2U, transferU2PC, category, 
                // subType, length, packetDataHiByte, dataCategory1, dataCategory2, dataCategory3
                //
                // unit address = ethernet
                //  CategorySubType = stream
                // DataToPc is packet length in 4-byte units
                // dataCategory1,2 means a (start, stop, clear  stream command)
                DataWaveAlarmStreaming dwa;
                dwa = new DataWaveAlarmStreaming();
                // A channel being started gets the run code ORed with the bit for the chosen
                // serial port. A channel being stopped gets the clear code with no port bit.
                // Example: channel 1 started to serial 1 gives 0x55AA | 0x00020000 = 0x000255AA.
                dwa.DC1_A = (startNotStop1) ? StreamingRun : StreamingClear;
                if (startNotStop1)
                {
                    if (streamToWhichSerial == streamToSerialOutput.streamToSerial1)
                        dwa.DC1_A |= StreamaingBitForStreamBinaryToSerialPort1;
                    else
                        dwa.DC1_A |= StreamingBitForStreamingCharsSerialPort2;
                }
                // The B word is 1 for a running channel and 0 otherwise.
                dwa.DC1_B = (UInt32)((startNotStop1) ? 1 : 0);
                dwa.DC2_A = (startNotStop2) ? StreamingRun : StreamingClear;
                if (startNotStop2)
                {
                    if (streamToWhichSerial == streamToSerialOutput.streamToSerial1)
                        dwa.DC2_A |= StreamaingBitForStreamBinaryToSerialPort1;
                    else
                        dwa.DC2_A |= StreamingBitForStreamingCharsSerialPort2;
                }
                dwa.DC2_B = (UInt32)((startNotStop2) ? 1 : 0);
                dwa.DC3_A = (startNotStop3) ? StreamingRun : StreamingClear;
                if (startNotStop3)
                {
                    if (streamToWhichSerial == streamToSerialOutput.streamToSerial1)
                        dwa.DC3_A |= StreamaingBitForStreamBinaryToSerialPort1;
                    else
                        dwa.DC3_A |= StreamingBitForStreamingCharsSerialPort2;
                }
                dwa.DC3_B = (UInt32)((startNotStop3) ? 1 : 0);
                dwa.DC4_A = (startNotStop4) ? StreamingRun : StreamingClear;
                if (startNotStop4)
                {
                    if (streamToWhichSerial == streamToSerialOutput.streamToSerial1)
                        dwa.DC4_A |= StreamaingBitForStreamBinaryToSerialPort1;
                    else
                        dwa.DC4_A |= StreamingBitForStreamingCharsSerialPort2;
                }
                dwa.DC4_B = (UInt32)((startNotStop4) ? 1 : 0);

                // AC, digital and alarm streams are always cleared by this call, so starting DC
                // streaming also stops them.
                dwa.AC_A = StreamingClear;
                dwa.AC_B = 0;
                dwa.DIG1_A = StreamingClear;
                dwa.DIG1_B = 0;
                dwa.DIG2_A = StreamingClear;
                dwa.DIG2_B = 0;
                dwa.DIG3_A = StreamingClear;
                dwa.DIG3_B = 0;
                dwa.DIG4_A = StreamingClear;
                dwa.DIG4_B = 0;

                dwa.ALARMS_A = StreamingClear;
                dwa.ALARMS_B = 0;
 
                Byte dataToPC = 0;
                Byte dataToUnit = 1;
                // 16-byte header + 80-byte struct (20 UInt32) + 4-byte CRC = 100 bytes.
                int sendCommandSize = 20 + Marshal.SizeOf(typeof(DataWaveAlarmStreaming));
                Byte[] sendCommand = new Byte[sendCommandSize];

                int datasize = 0;
                int rawSize = Marshal.SizeOf(typeof(DataWaveAlarmStreaming));

                // Counted in 4-byte units and including the CRC word: 80 / 4 + 1 = 21.
                int packetLengthLowByte = rawSize / 4 + 1;
                
                // Category 38 is the same category the table uses for the stream-control entries.
                // The last-packet flag is set to 1.
                BuildGenericCommand('a', 1, 1, 1, dataToPC, dataToUnit, 38, 0, (Byte)(packetLengthLowByte), 0, 0, 0, 'a', 0, 1, datasize, ref sendCommand);

                DataWaveAlarmStreaming data2 = dwa;
                
                Byte[] dataBuffer = new Byte[4 + Marshal.SizeOf(typeof(DataWaveAlarmStreaming))];

                // The struct contains only UInt32 fields, so its memory can be copied directly
                // through a pointer; this is why the method is unsafe.
                Marshal.Copy(new IntPtr(&data2), dataBuffer, 0, Marshal.SizeOf(typeof(DataWaveAlarmStreaming)));


                CRC16 crcInstance = new CRC16();
                Byte[] crc = new Byte[4];

                // As in SendCommandAndData, the CRC covers only the struct bytes.
                crc = crcInstance.ComputeCRC(dataBuffer, 0, dataBuffer.Length - 4);

                for (int i = 0; i < 4; i++)
                {
                    dataBuffer[dataBuffer.Length - 4 + i] = crc[i];
                }

                for (int i = 0; i < 4 + Marshal.SizeOf(typeof(DataWaveAlarmStreaming)); ++i)
                {
                    sendCommand[COMMAND_SIZE + i] = dataBuffer[i];
                }

                if (diagShowCalls)
                {
                    String huh = "next two lines are the output buffer data: \r\n";
                    for (int i = 0; i < sendCommand.Length; i++)
                    {
                        String hstr = String.Format("{0:X} ", sendCommand[i]);
                        while (hstr.Length < 3)
                            hstr = "0" + hstr;
                        huh += hstr;
                        if (i == 15)
                            huh += "\r\n";
                    }
                    Trace.WriteLine(huh);
                }
                if (diagShowCalls)
                    Trace.WriteLine(" ----------  calling   _TcpClient.GetStream().Write");
                lock (lockT4kTransfers)
                {
                    _TcpSetupChannel.GetStream().Write(sendCommand, 0, sendCommandSize);

                    int recvSize = COMMAND_SIZE;
                    // Same fixed pause as sendReceive, taken while holding the lock, so other
                    // transfers on this instance wait at least 500 ms.
                    Thread.Sleep(500);
                    // As in sendReceive, a silent unit cannot block here holding the lock.
                    ReadUntilQuiet(recvSize, 500);
                }
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }
        #endregion

        #endregion

        #region Load and setup command reference list
        /// <summary>
        /// Finds the first table entry whose name matches and copies its 16 bytes into command.
        /// When no entry matches, command is left as it was, with no error. Several entries share a
        /// name, such as "Get" and "SetParsStreamControl", and only the first of these is ever
        /// returned.
        /// </summary>
        public void getCommand(String theCommandName, ref Byte[] command)
        {
            try
            {
                // The table is built lazily on first use, either here or in FindEntryInList.
                if (aycCommands == null)
                {
                    aycCommands = new List<aycCommand>();
                    LoadCommandList();
                }
                for (int i = 0; i < aycCommands.Count; i++)
                {
                    if (theCommandName == aycCommands[i].getCommandName())
                    {
                        aycCommands[i].getCommand(ref command);
                        if (diagShowCalls)
                            Debug.WriteLine(string.Format(" Requested T4k command {0} :\r\n address= 0x{1:x} "
                              + "\r\n (16 byte command =  cmd {2} {3} {4} @ subaddr {5}  {6}",
                                 theCommandName, command[6], GetHexStringOfByteArray(command, 16), 
                                 command[12], command[1], command[8], command[9]));

                        // Byte 15 is computed here from the template bytes. Any caller that
                        // changes a header byte afterwards must recompute it: SendCommand and
                        // SendOutputBuffer do this themselves, but SendCommandAndData sends
                        // _xmitBuffer unchanged.
                        AppendChecksumTo16ByteCommand(ref command);
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        /// <summary>
        /// Reverse lookup on bytes 0, 6 and 12 only. Many entries share those three bytes, so the
        /// names of all matches are concatenated and the result can be several names joined
        /// together.
        /// </summary>
        private string FindEntryInList(ref Byte[] commandToCheck)
        {
            String retVal = "";
            Byte[] listedCommand = new Byte[COMMAND_SIZE];
            try
            {
                if (aycCommands == null)
                {
                    aycCommands = new List<aycCommand>();
                    LoadCommandList();
                }
                for (int i = 0; i < aycCommands.Count; i++)
                {
                    aycCommands[i].getCommand(ref listedCommand);
                    if (commandToCheck[0] == listedCommand[0] 
                      && commandToCheck[12] == listedCommand[12] 
                      && commandToCheck[6] == listedCommand[6])
                    {
                        retVal = retVal + aycCommands[i].getCommandName();
                    }
                }
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
            return retVal;
        }

        /// <summary>
        /// Each entry fills the 16 command bytes in order: byte 0, address, echo flag, transfer
        /// flags, category, subtype, length low and high, quad address low and high, command code,
        /// error flag, last-packet flag, checksum. Changing an entry changes what the unit is asked
        /// to do. Names are matched exactly and the first match wins, so order matters where names
        /// repeat.
        /// </summary>
        private void LoadCommandList()
        {
            try
            {
                aycCommands.Add(new aycCommand("ActAddMatrixSensor", 'a', 1, 1, 1, 0, 1, 18, 0, 2, 0, 0, 0, 'c', 0, 0, 36));
                aycCommands.Add(new aycCommand("ActAdd_HF_MatrixSensor", 'a', 1, 1, 1, 0, 1, 18, 0, 3, 0, 0, 0, 'c', 0, 0, 36));
                aycCommands.Add(new aycCommand("ActClearMatrix", 'a', 1, 1, 1, 0, 0, 17, 0, 2, 0, 0, 0, 'c', 0, 1, 37));
                aycCommands.Add(new aycCommand("ActClearVarsTriggers", 'a', 1, 1, 1, 0, 0, 9, 0, 0, 0, 0, 0, 'c', 0, 0, 48));
                aycCommands.Add(new aycCommand("ActDCTestStart", 'a', 1, 1, 1, 0, 0, 16, 1, 0, 0, 0, 0, 'c', 0, 0, 40));
                aycCommands.Add(new aycCommand("ActDCTestStop", 'a', 1, 1, 1, 0, 0, 16, 0, 0, 0, 0, 0, 'c', 0, 0, 41));
                aycCommands.Add(new aycCommand("ActForceReject0", 'a', 1, 1, 1, 0, 0, 2, 0, 0, 0, 0, 0, 'c', 0, 0, 55));
                aycCommands.Add(new aycCommand("ActForceReject1", 'a', 1, 1, 1, 0, 0, 3, 0, 0, 0, 0, 0, 'c', 0, 0, 54));
                aycCommands.Add(new aycCommand("ActSetEmptyFullValue", 'a', 1, 1, 1, 0, 0, 7, 0, 0, 0, 0, 0, 'c', 0, 0, 50));
                aycCommands.Add(new aycCommand("ActSetXrayCeilingValue", 'a', 1, 1, 1, 0, 0, 6, 0, 0, 0, 0, 0, 'c', 0, 0, 51));
                aycCommands.Add(new aycCommand("ActXferTrigCaltoRef", 'a', 1, 1, 1, 0, 0, 8, 0, 0, 0, 0, 0, 'c', 0, 0, 49));
                aycCommands.Add(new aycCommand("Attention", 'a', 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 'f', 0, 0, 54));
                aycCommands.Add(new aycCommand("Get", 'a', 0, 1, 1, 1, 0, 0, 0, 0, 10, 0, 0, 'a', 0, 0, 49));
                aycCommands.Add(new aycCommand("Get", 'a', 0, 1, 1, 1, 0, 0, 0, 0, 10, 0, 0, 'a', 0, 0, 49));
                aycCommands.Add(new aycCommand("Get", 'a', 0, 1, 1, 1, 0, 0, 0, 0, COMMAND_SIZE, 0, 0, 'a', 0, 0, 43));
                aycCommands.Add(new aycCommand("Get", 'a', 0, 1, 1, 1, 0, 3, 0, 0, 2, 0, 0, 'v', 0, 0, 33));
                aycCommands.Add(new aycCommand("Get", 'a', 1, 1, 1, 1, 0, 0, 0, 0, 4, 0, 0, 'e', 0, 1, 49));
                aycCommands.Add(new aycCommand("Get", 'a', 1, 1, 1, 1, 0, 0, 0, 0, 4, 0, 0, 'v', 0, 0, 33));
                aycCommands.Add(new aycCommand("GetAllPcChannelVars", 'a', 0, 1, 1, 1, 0, 1, 0, 120, 1, 0, 0, 'v', 0, 0, 172));
                aycCommands.Add(new aycCommand("GetAllSignalChannelVars", 'a', 0, 1, 1, 1, 0, 3, 0, 0, 1, 0, 0, 'v', 0, 0, 34));
                aycCommands.Add(new aycCommand("GetDVarsAcoustic", 'a', 1, 1, 1, 1, 0, 15, 0, 64, 0, 0, 0, 'e', 0, 1, 230));
                aycCommands.Add(new aycCommand("GetDVarsCrown", 'a', 1, 1, 1, 1, 0, 10, 0, COMMAND_SIZE, 0, 0, 0, 'e', 0, 0, 28));
                aycCommands.Add(new aycCommand("GetDVarsDSC", 'a', 1, 1, 1, 1, 0, 12, 0, 0, 1, 0, 0, 'e', 0, 1, 40));
                aycCommands.Add(new aycCommand("GetDVarsDSCEntry", 'a', 1, 1, 1, 1, 0, 13, 0, 0, 1, 0, 0, 'e', 0, 1, 39));
                aycCommands.Add(new aycCommand("GetDVarsHighFrequ", 'a', 1, 1, 1, 1, 0, 16, 0, 32, 0, 0, 0, 'e', 0, 1, 5));
                aycCommands.Add(new aycCommand("GetDVarsInputMatrix", 'a', 1, 1, 1, 1, 0, 7, 0, 1, 0, 0, 0, 'e', 0, 1, 45));
                aycCommands.Add(new aycCommand("GetDVarsOptinAll", 'a', 1, 1, 1, 1, 0, 14, 0, 64, 0, 0, 0, 'e', 0, 0, 232));
                aycCommands.Add(new aycCommand("GetDVarsProx0", 'a', 1, 1, 1, 1, 0, 8, 0, 32, 0, 0, 0, 'e', 0, 0, 14));
                aycCommands.Add(new aycCommand("GetDVarsProx0test", 'a', 1, 1, 1, 1, 0, 8, 0, 32, 0, 0, 0, 'e', 0, 0, 14));
                aycCommands.Add(new aycCommand("GetDVarsProx1", 'a', 1, 1, 1, 1, 0, 9, 0, 32, 0, 0, 0, 'e', 0, 0, 13));
                aycCommands.Add(new aycCommand("GetDVarsRejecterAck0", 'a', 1, 1, 1, 1, 0, 5, 0, COMMAND_SIZE/2, 0, 0, 0, 'e', 0, 0, 41));
                aycCommands.Add(new aycCommand("GetDVarsRejecterAck1", 'a', 1, 1, 1, 1, 0, 6, 0, COMMAND_SIZE / 2, 0, 0, 0, 'e', 0, 0, 40));
                aycCommands.Add(new aycCommand("GetDVarsRejecterAckCombined", 'a', 1, 1, 1, 1, 0, 5, 0, COMMAND_SIZE, 0, 0, 0, 'e', 0, 0, 33));
                aycCommands.Add(new aycCommand("GetDVarsRejector0", 'a', 1, 1, 1, 1, 0, 1, 0, COMMAND_SIZE, 0, 0, 0, 'e', 0, 0, 37));
                aycCommands.Add(new aycCommand("GetDVarsRejector1", 'a', 1, 1, 1, 1, 0, 2, 0, COMMAND_SIZE, 0, 0, 0, 'e', 0, 0, 36));
                aycCommands.Add(new aycCommand("GetDVarsRejector2", 'a', 1, 1, 1, 1, 0, 3, 0, COMMAND_SIZE, 0, 0, 0, 'e', 0, 0, 35));
                aycCommands.Add(new aycCommand("GetDVarsRejector3", 'a', 1, 1, 1, 1, 0, 4, 0, COMMAND_SIZE, 0, 0, 0, 'e', 0, 0, 34));
                aycCommands.Add(new aycCommand("GetDVarsRejectorCombined", 'a', 1, 1, 1, 1, 0, 1, 0, 32, 0, 0, 0, 'e', 0, 0, 21));
                aycCommands.Add(new aycCommand("GetDVarsShaft", 'a', 1, 1, 1, 1, 0, 0, 0, COMMAND_SIZE/2, 0, 0, 0, 'e', 0, 1, 45));
                aycCommands.Add(new aycCommand("GetDVarsTrigger", 'a', 1, 1, 1, 1, 0, 17, 0, 0, 1, 0, 0, 'e', 0, 0, 36));
                aycCommands.Add(new aycCommand("GetDVarsXRay", 'a', 1, 1, 1, 1, 0, 11, 0, 32, 0, 0, 0, 'e', 0, 1, 10));
                aycCommands.Add(new aycCommand("GetGParsProduct", 'a', 1, 1, 1, 1, 0, 0, 0, 8, 0, 0, 0, 'i', 0, 0, 42));
                aycCommands.Add(new aycCommand("GetGParsProductDir", 'a', 1, 1, 1, 1, 0, 4, 0, 0, 1, 0, 0, 'i', 0, 1, 44));
                aycCommands.Add(new aycCommand("GetGParsSystemVersions", 'a', 1, 1, 1, 1, 0, 2, 0, COMMAND_SIZE, 0, 0, 0, 'i', 0, 1, 31));
                aycCommands.Add(new aycCommand("GetHisto0AC0", 'a', 1, 1, 1, 1, 0, 16, 0, 0, 4, 0, 0, 'h', 0, 0, 31));
                aycCommands.Add(new aycCommand("GetHisto0DC0", 'a', 1, 1, 1, 1, 0, 0, 0, 0, 4, 0, 0, 'h', 0, 0, 47));
                aycCommands.Add(new aycCommand("GetHisto0DC1", 'a', 1, 1, 1, 1, 0, 4, 0, 0, 4, 0, 0, 'h', 0, 0, 43));
                aycCommands.Add(new aycCommand("GetHisto0DC2", 'a', 1, 1, 1, 1, 0, 8, 0, 0, 4, 0, 0, 'h', 0, 0, 39));
                aycCommands.Add(new aycCommand("GetHisto0DC3", 'a', 1, 1, 1, 1, 0, 12, 0, 0, 4, 0, 0, 'h', 0, 0, 35));
                aycCommands.Add(new aycCommand("GetHisto0DG0", 'a', 1, 1, 1, 1, 0, 20, 0, 100, 0, 0, 0, 'h', 0, 0, 187));
                aycCommands.Add(new aycCommand("GetHisto0DG1", 'a', 1, 1, 1, 1, 0, 21, 0, 100, 0, 0, 0, 'h', 0, 0, 186));
                aycCommands.Add(new aycCommand("GetHisto0DG2", 'a', 1, 1, 1, 1, 0, 22, 0, 100, 0, 0, 0, 'h', 0, 0, 185));
                aycCommands.Add(new aycCommand("GetHisto0DG3", 'a', 1, 1, 1, 1, 0, 23, 0, 100, 0, 0, 0, 'h', 0, 0, 184));
                aycCommands.Add(new aycCommand("GetHisto1AC0", 'a', 1, 1, 1, 1, 0, 17, 0, 0, 4, 0, 0, 'h', 0, 0, 30));
                aycCommands.Add(new aycCommand("GetHisto1DC0", 'a', 1, 1, 1, 1, 0, 1, 0, 0, 4, 0, 0, 'h', 0, 0, 46));
                aycCommands.Add(new aycCommand("GetHisto1DC1", 'a', 1, 1, 1, 1, 0, 5, 0, 0, 4, 0, 0, 'h', 0, 0, 42));
                aycCommands.Add(new aycCommand("GetHisto1DC2", 'a', 1, 1, 1, 1, 0, 9, 0, 0, 4, 0, 0, 'h', 0, 0, 38));
                aycCommands.Add(new aycCommand("GetHisto1DC3", 'a', 1, 1, 1, 1, 0, 13, 0, 0, 4, 0, 0, 'h', 0, 0, 34));
                aycCommands.Add(new aycCommand("GetHisto2AC0", 'a', 1, 1, 1, 1, 0, 18, 0, 0, 4, 0, 0, 'h', 0, 0, 29));
                aycCommands.Add(new aycCommand("GetHisto2DC0", 'a', 1, 1, 1, 1, 0, 2, 0, 0, 4, 0, 0, 'h', 0, 0, 45));
                aycCommands.Add(new aycCommand("GetHisto2DC1", 'a', 1, 1, 1, 1, 0, 6, 0, 0, 4, 0, 0, 'h', 0, 0, 41));
                aycCommands.Add(new aycCommand("GetHisto2DC2", 'a', 1, 1, 1, 1, 0, 10, 0, 0, 4, 0, 0, 'h', 0, 0, 37));
                aycCommands.Add(new aycCommand("GetHisto2DC3", 'a', 1, 1, 1, 1, 0, 14, 0, 0, 4, 0, 0, 'h', 0, 0, 33));
                aycCommands.Add(new aycCommand("GetHisto3AC0", 'a', 1, 1, 1, 1, 0, 19, 0, 0, 4, 0, 0, 'h', 0, 0, 28));
                aycCommands.Add(new aycCommand("GetHisto3DC0", 'a', 1, 1, 1, 1, 0, 3, 0, 0, 4, 0, 0, 'h', 0, 0, 44));
                aycCommands.Add(new aycCommand("GetHisto3DC1", 'a', 1, 1, 1, 1, 0, 7, 0, 0, 4, 0, 0, 'h', 0, 0, 40));
                aycCommands.Add(new aycCommand("GetHisto3DC2", 'a', 1, 1, 1, 1, 0, 11, 0, 0, 4, 0, 0, 'h', 0, 0, 36));
                aycCommands.Add(new aycCommand("GetHisto3DC3", 'a', 1, 1, 1, 1, 0, 15, 0, 0, 4, 0, 0, 'h', 0, 0, 32));
                aycCommands.Add(new aycCommand("GetHistoAllAC0", 'a', 1, 1, 1, 1, 0, COMMAND_SIZE, 0, 0, COMMAND_SIZE, 0, 0, 'h', 0, 0, 19));
                aycCommands.Add(new aycCommand("GetHistoAllDC0", 'a', 1, 1, 1, 1, 0, 0, 0, 0, COMMAND_SIZE, 0, 0, 'h', 0, 0, 35));
                aycCommands.Add(new aycCommand("GetHistoAllDC1", 'a', 1, 1, 1, 1, 0, 4, 0, 0, COMMAND_SIZE, 0, 0, 'h', 0, 0, 31));
                aycCommands.Add(new aycCommand("GetHistoAllDC2", 'a', 1, 1, 1, 1, 0, 8, 0, 0, COMMAND_SIZE, 0, 0, 'h', 0, 0, 27));
                aycCommands.Add(new aycCommand("GetHistoAllDC3", 'a', 1, 1, 1, 1, 0, 12, 0, 0, COMMAND_SIZE, 0, 0, 'h', 0, 0, 23));
                aycCommands.Add(new aycCommand("GetHistoAllDG0", 'a', 1, 1, 1, 1, 0, 20, 0, 0, 4, 0, 0, 'h', 0, 0, 27));
                aycCommands.Add(new aycCommand("GetHistoAllDG1", 'a', 1, 1, 1, 1, 0, 21, 0, 100, 0, 0, 0, 'h', 0, 0, 186));
                aycCommands.Add(new aycCommand("GetHistoAllDG2", 'a', 1, 1, 1, 1, 0, 22, 0, 100, 0, 0, 0, 'h', 0, 0, 185));
                aycCommands.Add(new aycCommand("GetHistoAllDG3", 'a', 1, 1, 1, 1, 0, 23, 0, 100, 0, 0, 0, 'h', 0, 0, 184));
                aycCommands.Add(new aycCommand("GetLogRejectAC0", 'a', 1, 1, 1, 1, 0, COMMAND_SIZE, 0, 64, 6, 0, 0, 'l', 0, 0, 217));
                aycCommands.Add(new aycCommand("GetLogRejectAC1", 'a', 1, 1, 1, 1, 0, 17, 0, 64, 6, 0, 0, 'l', 0, 0, 216));
                aycCommands.Add(new aycCommand("GetLogRejectAC2", 'a', 1, 1, 1, 1, 0, 18, 0, 64, 6, 0, 0, 'l', 0, 0, 215));
                aycCommands.Add(new aycCommand("GetLogRejectAC3", 'a', 1, 1, 1, 1, 0, 19, 0, 64, 6, 0, 0, 'l', 0, 0, 214));
                aycCommands.Add(new aycCommand("GetLogRejectDC0", 'a', 1, 1, 1, 1, 0, 12, 0, 64, 6, 0, 0, 'l', 0, 0, 221));
                aycCommands.Add(new aycCommand("GetLogRejectDC1", 'a', 1, 1, 1, 1, 0, 13, 0, 64, 6, 0, 0, 'l', 0, 0, 220));
                aycCommands.Add(new aycCommand("GetLogRejectDC2", 'a', 1, 1, 1, 1, 0, 14, 0, 64, 6, 0, 0, 'l', 0, 0, 219));
                aycCommands.Add(new aycCommand("GetLogRejectDC3", 'a', 1, 1, 1, 1, 0, 15, 0, 64, 6, 0, 0, 'l', 0, 0, 218));
                aycCommands.Add(new aycCommand("GetLogRejectDG0", 'a', 1, 1, 1, 1, 0, 20, 0, 64, 6, 0, 0, 'l', 0, 0, 213));
                aycCommands.Add(new aycCommand("GetLogRejectDG1", 'a', 1, 1, 1, 1, 0, 21, 0, 64, 6, 0, 0, 'l', 0, 0, 212));
                aycCommands.Add(new aycCommand("GetLogRejectDG2", 'a', 1, 1, 1, 1, 0, 22, 0, 64, 6, 0, 0, 'l', 0, 0, 211));
                aycCommands.Add(new aycCommand("GetLogRejectDG3", 'a', 1, 1, 1, 1, 0, 23, 0, 64, 6, 0, 0, 'l', 0, 0, 210));
                aycCommands.Add(new aycCommand("GetLogSampleAC0", 'a', 1, 1, 1, 1, 0, 4, 0, 64, 6, 0, 0, 'l', 0, 0, 229));
                aycCommands.Add(new aycCommand("GetLogSampleAC1", 'a', 1, 1, 1, 1, 0, 5, 0, 64, 6, 0, 0, 'l', 0, 0, 228));
                aycCommands.Add(new aycCommand("GetLogSampleAC2", 'a', 1, 1, 1, 1, 0, 6, 0, 64, 6, 0, 0, 'l', 0, 0, 227));
                aycCommands.Add(new aycCommand("GetLogSampleAC3", 'a', 1, 1, 1, 1, 0, 7, 0, 64, 6, 0, 0, 'l', 0, 0, 226));
                aycCommands.Add(new aycCommand("GetLogSampleDC0", 'a', 1, 1, 1, 1, 0, 0, 0, 64, 6, 0, 0, 'l', 0, 0, 233));
                aycCommands.Add(new aycCommand("GetLogSampleDC1", 'a', 1, 1, 1, 1, 0, 1, 0, 64, 6, 0, 0, 'l', 0, 0, 232));
                aycCommands.Add(new aycCommand("GetLogSampleDC2", 'a', 1, 1, 1, 1, 0, 2, 0, 64, 6, 0, 0, 'l', 0, 0, 231));
                aycCommands.Add(new aycCommand("GetLogSampleDC3", 'a', 1, 1, 1, 1, 0, 3, 0, 64, 6, 0, 0, 'l', 0, 0, 230));
                aycCommands.Add(new aycCommand("GetLogSampleDG0", 'a', 1, 1, 1, 1, 0, 8, 0, 64, 6, 0, 0, 'l', 0, 0, 225));
                aycCommands.Add(new aycCommand("GetLogSampleDG1", 'a', 1, 1, 1, 1, 0, 9, 0, 64, 6, 0, 0, 'l', 0, 0, 224));
                aycCommands.Add(new aycCommand("GetLogSampleDG2", 'a', 1, 1, 1, 1, 0, 10, 0, 64, 6, 0, 0, 'l', 0, 0, 223));
                aycCommands.Add(new aycCommand("GetLogSampleDG3", 'a', 1, 1, 1, 1, 0, 11, 0, 64, 6, 0, 0, 'l', 0, 0, 222));
                aycCommands.Add(new aycCommand("GetParsAcoustic", 'a', 1, 1, 1, 1, 0, 31, 0, 32, 0, 0, 0, 'a', 0, 1, 250));
                aycCommands.Add(new aycCommand("GetParsCMComm", 'a', 1, 1, 1, 1, 0, 0, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 41));
                aycCommands.Add(new aycCommand("GetParsCrown", 'a', 1, 1, 1, 1, 0, 24, 0, 32, 0, 0, 0, 'a', 0, 1, 1));
                aycCommands.Add(new aycCommand("GetParsDSC", 'a', 1, 1, 1, 1, 0, 26, 0, 32, 0, 0, 0, 'a', 0, 1, 255));
                aycCommands.Add(new aycCommand("GetParsExternalAlarms", 'a', 1, 1, 1, 1, 0, COMMAND_SIZE, 0, 64, 0, 0, 0, 'a', 0, 0, 234));
                aycCommands.Add(new aycCommand("GetParsGenControl", 'a', 1, 1, 1, 1, 0, 7, 0, 17, 0, 0, 0, 'a', 0, 1, 34));
                aycCommands.Add(new aycCommand("GetParsGlobalClear", 'a', 1, 1, 1, 1, 0, 32+1, 0, COMMAND_SIZE, 0, 1, 0, 'a', 0, 0, 8));
                aycCommands.Add(new aycCommand("GetParsHighFrequ", 'a', 1, 1, 1, 1, 0, 32, 0, 32, 0, 0, 0, 'a', 0, 1, 249));
                aycCommands.Add(new aycCommand("GetParsHTWD", 'a', 1, 1, 1, 1, 0, 41, 0, 32, 0, 0, 0, 'a', 0, 0, 241));
                aycCommands.Add(new aycCommand("GetParsInputMatrix", 'a', 1, 1, 1, 1, 0, 8, 0, 128, 0, 0, 0, 'a', 0, 1, 177));
                aycCommands.Add(new aycCommand("GetParsInputMatrixDSC", 'a', 1, 1, 1, 1, 0, 8, 0, 128, 0, 0, 0, 'a', 0, 1, 177));
                aycCommands.Add(new aycCommand("GetParsInputMatrixGEN", 'a', 1, 1, 1, 1, 0, 8, 0, 128, 0, 0, 0, 'a', 0, 1, 177));
                aycCommands.Add(new aycCommand("GetParsInternalAlarms", 'a', 1, 1, 1, 1, 0, 12, 0, 128, 0, 0, 0, 'a', 0, 0, 174));
                aycCommands.Add(new aycCommand("GetParsOptinAll", 'a', 1, 1, 1, 1, 0, 9, 0, 17, 0, 0, 0, 'a', 0, 1, 32));
                aycCommands.Add(new aycCommand("GetParsProdText", 'a', 1, 1, 1, 1, 0, 0, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 41));
                aycCommands.Add(new aycCommand("GetParsProx0", 'a', 1, 1, 1, 1, 0, 20, 0, 32, 0, 0, 0, 'a', 0, 0, 6));
                aycCommands.Add(new aycCommand("GetParsProx1", 'a', 1, 1, 1, 1, 0, 21, 0, 32, 0, 0, 0, 'a', 0, 1, 4));
                aycCommands.Add(new aycCommand("GetParsRejector0", 'a', 1, 1, 1, 1, 0, 2, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 39));
                aycCommands.Add(new aycCommand("GetParsRejector1", 'a', 1, 1, 1, 1, 0, 3, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 38));
                aycCommands.Add(new aycCommand("GetParsRejector2", 'a', 1, 1, 1, 1, 0, 4, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 37));
                aycCommands.Add(new aycCommand("GetParsRTC", 'a', 1, 1, 1, 1, 0, 6, 0, COMMAND_SIZE/2, 0, 0, 0, 'a', 0, 1, 43));
                aycCommands.Add(new aycCommand("GetParsSampleLogControl", 'a', 1, 1, 1, 1, 0, 34, 0, 64, 0, 0, 0, 'a', 0, 0, 216));
                aycCommands.Add(new aycCommand("GetParsSampleLogSort", 'a', 1, 1, 1, 1, 0, 36, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 0, 6));
                aycCommands.Add(new aycCommand("GetParsSampleLogStatus", 'a', 1, 1, 1, 1, 0, 35, 0, 64, 0, 0, 0, 'a', 0, 0, 215));
                aycCommands.Add(new aycCommand("GetParsShaftAll", 'a', 1, 1, 1, 1, 0, 1, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 40));
                aycCommands.Add(new aycCommand("GetParsSPSerial", 'a', 1, 1, 1, 1, 0, 37, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 0, 5));
                aycCommands.Add(new aycCommand("GetParsStreamControl", 'a', 1, 1, 1, 1, 0, 38, 0, 24, 0, 0, 0, 'a', 0, 0, 252));
                aycCommands.Add(new aycCommand("GetParsStreamDirectory", 'a', 1, 1, 1, 1, 0, 39, 0, 72, 0, 0, 0, 'a', 0, 0, 203));
                aycCommands.Add(new aycCommand("GetParsTrigger", 'a', 1, 1, 1, 1, 0, 40, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 0, 2));
                aycCommands.Add(new aycCommand("GetParsTriggerCal", 'a', 1, 1, 1, 1, 0, 11, 0, 128, 0, 0, 0, 'a', 0, 0, 175));
                aycCommands.Add(new aycCommand("GetParsTriggerRef", 'a', 1, 1, 1, 1, 0, 10, 0, 128, 0, 0, 0, 'a', 0, 0, 176));
                aycCommands.Add(new aycCommand("GetParsXRay", 'a', 1, 1, 1, 1, 0, 25, 0, 33, 0, 0, 0, 'a', 0, 1, 0));
                aycCommands.Add(new aycCommand("GetParsXRayCal", 'a', 1, 1, 1, 1, 0, 27, 0, COMMAND_SIZE + 1, 0, 0, 0, 'a', 0, 0, 15));
                aycCommands.Add(new aycCommand("GetParsXRayControl", 'a', 1, 1, 1, 1, 0, 30, 0, COMMAND_SIZE + 1, 0, 0, 0, 'a', 0, 0, 12));
                aycCommands.Add(new aycCommand("GetParsXRayForce", 'a', 1, 1, 1, 1, 0, 29, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 12));
                aycCommands.Add(new aycCommand("GetParsXRayRef", 'a', 1, 1, 1, 1, 0, 28, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 0, 14));
                aycCommands.Add(new aycCommand("GetPParsProduct", 'a', 1, 1, 1, 1, 0, 0, 0, 0, COMMAND_SIZE / 2, 0, 0, 'p', 0, 0, 35));
                aycCommands.Add(new aycCommand("GetPVarsAC0", 'a', 1, 1, 1, 1, 0, 11, 0, 64, 0, 0, 0, 'v', 0, 0, 218));
                aycCommands.Add(new aycCommand("GetPVarsAlarms", 'a', 1, 1, 1, 1, 0, 18, 0, 64, 0, 0, 0, 'v', 0, 0, 211));
                aycCommands.Add(new aycCommand("GetPVarsAlarm0", 'a', 1, 1, 1, 1, 0, 18, 0, COMMAND_SIZE, 0, 0, 0, 'v', 0, 0, 3));
                aycCommands.Add(new aycCommand("GetPVarsAll", 'a', 1, 1, 1, 1, 0, 3, 0, 96, 1, 0, 0, 'v', 0, 0, 193));
                aycCommands.Add(new aycCommand("GetPVarsAllAlarms", 'a', 1, 1, 1, 1, 0, COMMAND_SIZE, 0, 112, 0, 0, 0, 'v', 0, 0, 165));
                aycCommands.Add(new aycCommand("GetPVarsDC0", 'a', 1, 1, 1, 1, 0, 3, 0, 64, 0, 0, 0, 'v', 0, 0, 226));
                aycCommands.Add(new aycCommand("GetPVarsDC1", 'a', 1, 1, 1, 1, 0, 4, 0, 64, 0, 0, 0, 'v', 0, 0, 225));
                aycCommands.Add(new aycCommand("GetPVarsDC2", 'a', 1, 1, 1, 1, 0, 5, 0, 64, 0, 0, 0, 'v', 0, 0, 224));
                aycCommands.Add(new aycCommand("GetPVarsDC3", 'a', 1, 1, 1, 1, 0, 6, 0, 64, 0, 0, 0, 'v', 0, 0, 223));
                aycCommands.Add(new aycCommand("GetPVarsDCTest", 'a', 1, 1, 1, 1, 0, 20, 0, COMMAND_SIZE/2, 0, 0, 0, 'v', 0, 1, 8));
                aycCommands.Add(new aycCommand("GetPVarsDG0", 'a', 1, 1, 1, 1, 0, 7, 0, COMMAND_SIZE/2, 0, 0, 0, 'v', 0, 0, 22));
                aycCommands.Add(new aycCommand("GetPVarsDG1", 'a', 1, 1, 1, 1, 0, 8, 0, COMMAND_SIZE / 2, 0, 0, 0, 'v', 0, 0, 21));
                aycCommands.Add(new aycCommand("GetPVarsDG2", 'a', 1, 1, 1, 1, 0, 9, 0, COMMAND_SIZE / 2, 0, 0, 0, 'v', 0, 0, 20));
                aycCommands.Add(new aycCommand("GetPVarsDG3", 'a', 1, 1, 1, 1, 0, 10, 0, COMMAND_SIZE / 2, 0, 0, 0, 'v', 0, 0, 19));
                aycCommands.Add(new aycCommand("GetPVarsDiag", 'a', 1, 1, 1, 1, 0, COMMAND_SIZE, 0, 64, 0, 0, 0, 'v', 0, 0, 213));
                aycCommands.Add(new aycCommand("GetPVarsExtAlarms", 'a', 1, 1, 1, 1, 0, 19, 0, COMMAND_SIZE, 0, 0, 0, 'v', 0, 0, 2));
                aycCommands.Add(new aycCommand("GetPVarsExtDiag", 'a', 1, 1, 1, 1, 0, 17, 0, COMMAND_SIZE, 0, 0, 0, 'v', 0, 0, 4));
                aycCommands.Add(new aycCommand("GetPVarsProduct", 'a', 1, 1, 1, 1, 0, 0, 0, COMMAND_SIZE / 2, 0, 0, 0, 'v', 0, 1, 28));
                aycCommands.Add(new aycCommand("GetPVarsRTC", 'a', 1, 1, 1, 1, 0, 2, 0, COMMAND_SIZE, 0, 0, 0, 'v', 0, 1, 18));
                aycCommands.Add(new aycCommand("GetPVarsSystem", 'a', 1, 1, 1, 1, 0, 1, 1, COMMAND_SIZE / 2, 0, 0, 0, 'v', 0, 1, 26));
                aycCommands.Add(new aycCommand("GetPVarsTrigChannels", 'a', 1, 1, 1, 1, 0, 15, 0, 128, 0, 0, 0, 'v', 0, 1, 149));
                aycCommands.Add(new aycCommand("GetPVarsXRayCntrl", 'a', 1, 1, 1, 1, 0, 21, 0, COMMAND_SIZE / 2, 0, 0, 0, 'v', 0, 1, 7));
                aycCommands.Add(new aycCommand("GetUParsGeneralText", 'a', 1, 1, 1, 1, 0, 0, 0, 0, 4, 0, 0, 'u', 0, 0, 34));
                aycCommands.Add(new aycCommand("GetVarsRTC", 'a', 1, 1, 1, 1, 0, 2, 0, COMMAND_SIZE, 0, 0, 0, 'v', 0, 1, 18));
                aycCommands.Add(new aycCommand("GetWaveAllAC0", 'a', 1, 1, 1, 1, 0, 8, 0, 0, 8, 0, 0, 'w', 0, 0, 20));
                aycCommands.Add(new aycCommand("GetWaveAllDC0", 'a', 1, 1, 1, 1, 0, 0, 0, 1, 1, 0, 0, 'w', 0, 0, 30));
                aycCommands.Add(new aycCommand("GetWaveAllDC1", 'a', 1, 1, 1, 1, 0, 2, 0, 1, 1, 0, 0, 'w', 0, 0, 30));
                aycCommands.Add(new aycCommand("GetWaveAllDC2", 'a', 1, 1, 1, 1, 0, 4, 0, 1, 1, 0, 0, 'w', 0, 0, 28));
                aycCommands.Add(new aycCommand("GetWaveAllDC3", 'a', 1, 1, 1, 1, 0, 6, 0, 1, 1, 0, 0, 'w', 0, 0, 26));
                aycCommands.Add(new aycCommand("GetWaveAllDG0", 'a', 1, 1, 1, 1, 0, 12, 0, 1, 1, 0, 0, 'w', 0, 0, 20));
                aycCommands.Add(new aycCommand("GetWaveAllDG1", 'a', 1, 1, 1, 1, 0, 14, 0, 1, 1, 0, 0, 'w', 0, 0, 18));
                aycCommands.Add(new aycCommand("GetWaveAllDG2", 'a', 1, 1, 1, 1, 0, 16, 0, 1, 1, 0, 0, 'w', 0, 0, 16));
                aycCommands.Add(new aycCommand("GetWaveAllDG3", 'a', 1, 1, 1, 1, 0, 18, 0, 1, 1, 0, 0, 'w', 0, 0, 14));
                aycCommands.Add(new aycCommand("GetWaveLC0AC0", 'a', 1, 1, 1, 1, 0, 8, 0, 0, 2, 0, 0, 'w', 0, 0, 26));
                aycCommands.Add(new aycCommand("GetWaveLC0DC0", 'a', 1, 1, 1, 1, 0, 0, 0, 0, 2, 0, 0, 'w', 0, 0, 34));
                aycCommands.Add(new aycCommand("GetWaveLC0DC1", 'a', 1, 1, 1, 1, 0, 2, 0, 0, 2, 0, 0, 'w', 0, 0, 32));
                aycCommands.Add(new aycCommand("GetWaveLC0DC2", 'a', 1, 1, 1, 1, 0, 4, 0, 0, 2, 0, 0, 'w', 0, 0, 30));
                aycCommands.Add(new aycCommand("GetWaveLC0DC3", 'a', 1, 1, 1, 1, 0, 6, 0, 0, 2, 0, 0, 'w', 0, 0, 28));
                aycCommands.Add(new aycCommand("GetWaveLC0DG0", 'a', 1, 1, 1, 1, 0, 12, 0, 0, 2, 0, 0, 'w', 0, 0, 22));
                aycCommands.Add(new aycCommand("GetWaveLC0DG1", 'a', 1, 1, 1, 1, 0, 14, 0, 0, 2, 0, 0, 'w', 0, 0, 20));
                aycCommands.Add(new aycCommand("GetWaveLC0DG2", 'a', 1, 1, 1, 1, 0, 16, 0, 0, 2, 0, 0, 'w', 0, 0, 18));
                aycCommands.Add(new aycCommand("GetWaveLC0DG3", 'a', 1, 1, 1, 1, 0, 18, 0, 0, 2, 0, 0, 'w', 0, 0, 16));
                aycCommands.Add(new aycCommand("GetWaveLC1AC0", 'a', 1, 1, 1, 1, 0, 9, 0, 0, 1, 0, 0, 'w', 0, 0, 26));
                aycCommands.Add(new aycCommand("GetWaveLR0AC0", 'a', 1, 1, 1, 1, 0, 10, 0, 0, 2, 0, 0, 'w', 0, 0, 24));
                aycCommands.Add(new aycCommand("GetWaveLR0DC0", 'a', 1, 1, 1, 1, 0, 1, 0, 0, 2, 0, 0, 'w', 0, 0, 33));
                aycCommands.Add(new aycCommand("GetWaveLR0DC1", 'a', 1, 1, 1, 1, 0, 3, 0, 0, 2, 0, 0, 'w', 0, 0, 31));
                aycCommands.Add(new aycCommand("GetWaveLR0DC2", 'a', 1, 1, 1, 1, 0, 5, 0, 0, 2, 0, 0, 'w', 0, 0, 29));
                aycCommands.Add(new aycCommand("GetWaveLR0DC3", 'a', 1, 1, 1, 1, 0, 7, 0, 0, 2, 0, 0, 'w', 0, 0, 27));
                aycCommands.Add(new aycCommand("GetWaveLR0DG0", 'a', 1, 1, 1, 1, 0, 13, 0, 0, 2, 0, 0, 'w', 0, 0, 21));
                aycCommands.Add(new aycCommand("GetWaveLR0DG1", 'a', 1, 1, 1, 1, 0, 15, 0, 0, 2, 0, 0, 'w', 0, 0, 19));
                aycCommands.Add(new aycCommand("GetWaveLR0DG2", 'a', 1, 1, 1, 1, 0, 17, 0, 0, 2, 0, 0, 'w', 0, 0, 17));
                aycCommands.Add(new aycCommand("GetWaveLR0DG3", 'a', 1, 1, 1, 1, 0, 19, 0, 0, 2, 0, 0, 'w', 0, 0, 15));
                aycCommands.Add(new aycCommand("GetWaveLR1AC0", 'a', 1, 1, 1, 1, 0, 11, 0, 0, 2, 0, 0, 'w', 0, 0, 23));
                aycCommands.Add(new aycCommand("GetWaveTrendGraph", 'a', 1, 1, 1, 1, 0, 2, 0, 0, 8, 0, 0, 'g', 0, 0, 42));
                aycCommands.Add(new aycCommand("Set", 'a', 0, 1, 1, 0, 1, 0, 0, 0, 8, 0, 0, 'a', 0, 0, 51));
                aycCommands.Add(new aycCommand("SetGParsProduct", 'a', 1, 1, 1, 0, 1, 0, 0, COMMAND_SIZE/2, 0, 0, 0, 'i', 0, 0, 42));
                aycCommands.Add(new aycCommand("SetGParsProductCopy", 'a', 1, 1, 1, 0, 1, 1, 0, COMMAND_SIZE/2, 0, 0, 0, 'i', 0, 0, 41));
                aycCommands.Add(new aycCommand("SetGParsProductDir", 'a', 1, 1, 1, 0, 1, 4, 0, 0, 1, 0, 0, 'i', 0, 0, 45));
                aycCommands.Add(new aycCommand("SetParsAcoustic", 'a', 1, 1, 1, 0, 1, 31, 0, 32, 0, 0, 0, 'a', 0, 0, 251));
                aycCommands.Add(new aycCommand("SetParsCMComm", 'a', 1, 1, 1, 0, 1, 0, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 41));
                aycCommands.Add(new aycCommand("SetParsCrown", 'a', 1, 1, 1, 0, 1, 24, 0, 32, 0, 0, 0, 'a', 0, 0, 2));
                aycCommands.Add(new aycCommand("SetParsDSC", 'a', 1, 1, 1, 0, 1, 26, 0, 32, 0, 0, 0, 'a', 0, 0, 0));
                aycCommands.Add(new aycCommand("SetParsDSCTrash", 'a', 1, 1, 1, 0, 1, 26, 0, 36, 0, 0, 0, 'a', 0, 1, 251));
                aycCommands.Add(new aycCommand("SetParsExternalAlarms", 'a', 1, 1, 1, 0, 1, COMMAND_SIZE, 0, 64, 0, 0, 0, 'a', 0, 0, 234));
                aycCommands.Add(new aycCommand("SetParsGenControl", 'a', 1, 1, 1, 0, 1, 7, 0, 17, 0, 0, 0, 'a', 0, 0, 35));
                aycCommands.Add(new aycCommand("SetParsGlobalClear", 'a', 1, 1, 1, 0, 1, 32+1, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 0, 9));
                aycCommands.Add(new aycCommand("SetParsGlobalClearPX0", 'a', 1, 1, 1, 0, 1, 32 + 1, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 0, 9));
                aycCommands.Add(new aycCommand("SetParsGlobalClearPX1", 'a', 1, 1, 1, 0, 1, 32 + 1, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 0, 9));
                aycCommands.Add(new aycCommand("SetParsHighFrequ", 'a', 1, 1, 1, 0, 1, 32, 0, 33, 0, 0, 0, 'a', 0, 0, 249));
                aycCommands.Add(new aycCommand("SetParsHTWD", 'a', 1, 1, 1, 0, 1, 41, 0, 32, 0, 0, 0, 'a', 0, 0, 241));
                aycCommands.Add(new aycCommand("SetParsInputMatrix", 'a', 1, 1, 1, 0, 1, 8, 0, 129, 0, 0, 0, 'a', 0, 1, 177));
                aycCommands.Add(new aycCommand("SetParsInputMatrixAcoustic", 'a', 1, 1, 1, 0, 1, 8, 0, 128, 0, 0, 0, 'a', 0, 0, 178));
                aycCommands.Add(new aycCommand("SetParsInputMatrixDSC", 'a', 1, 1, 1, 0, 1, 8, 0, 128, 0, 0, 0, 'a', 0, 1, 177));
                aycCommands.Add(new aycCommand("SetParsInputMatrixGEN", 'a', 1, 1, 1, 0, 1, 8, 0, 128, 0, 0, 0, 'a', 0, 1, 177));
                aycCommands.Add(new aycCommand("SetParsInputMatrixHF", 'a', 1, 1, 1, 0, 1, 8, 0, 128, 0, 0, 0, 'a', 0, 0, 178));
                aycCommands.Add(new aycCommand("SetParsInputMatrixPBI", 'a', 1, 1, 1, 0, 1, 8, 0, 128, 0, 0, 0, 'a', 0, 1, 177));
                aycCommands.Add(new aycCommand("SetParsInputMatrixXRAY", 'a', 1, 1, 1, 0, 1, 8, 0, 128, 0, 0, 0, 'a', 0, 0, 178));
                aycCommands.Add(new aycCommand("SetParsInternalAlarms", 'a', 1, 1, 1, 0, 1, 12, 0, 128, 0, 0, 0, 'a', 0, 0, 174));
                aycCommands.Add(new aycCommand("SetParsOptinAll", 'a', 1, 1, 1, 0, 1, 9, 0, 17, 0, 0, 0, 'a', 0, 0, 32));
                aycCommands.Add(new aycCommand("SetParsProdText", 'a', 1, 1, 1, 0, 1, 0, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 0, 42));
                aycCommands.Add(new aycCommand("SetParsProx0", 'a', 1, 1, 1, 0, 1, 20, 0, 32, 0, 0, 0, 'a', 0, 1, 5));
                aycCommands.Add(new aycCommand("SetParsProx1", 'a', 1, 1, 1, 0, 1, 21, 0, 32, 0, 0, 0, 'a', 0, 1, 4));
                aycCommands.Add(new aycCommand("SetParsRejectorCmdWrks", 'a', 1, 1, 1, 0, 1, 2, 0, 17, 0, 0, 0, 'a', 0, 0, 39));
                aycCommands.Add(new aycCommand("SetParsRejector0", 'a', 1, 1, 1, 0, 1, 2, 0, COMMAND_SIZE, 0, 0, 1, 'a', 0, 0, 41));
                aycCommands.Add(new aycCommand("SetParsRejector1", 'a', 1, 1, 1, 0, 1, 3, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 38));
                aycCommands.Add(new aycCommand("SetParsRejector2", 'a', 1, 1, 1, 0, 1, 4, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 37));
                aycCommands.Add(new aycCommand("SetParsRejector3", 'a', 1, 1, 1, 0, 1, 5, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 36));
                aycCommands.Add(new aycCommand("SetParsRTC", 'a', 1, 1, 1, 0, 1, 6, 0, 9, 0, 0, 0, 'a', 0, 0, 44));
                aycCommands.Add(new aycCommand("SetParsSampleLogControl", 'a', 1, 1, 1, 0, 1, 34, 0, 64, 0, 0, 0, 'a', 0, 0, 216));
                aycCommands.Add(new aycCommand("SetParsSampleLogSort", 'a', 1, 1, 1, 0, 1, 36, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 0, 6));
                aycCommands.Add(new aycCommand("SetParsSampleLogStatus", 'a', 1, 1, 1, 0, 1, 35, 0, 64, 0, 0, 0, 'a', 0, 0, 215));
                aycCommands.Add(new aycCommand("SetParsShaftAll", 'a', 1, 1, 1, 0, 1, 1, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 0, 41));
                aycCommands.Add(new aycCommand("SetParsShaftAllInternal", 'a', 1, 1, 1, 0, 1, 1, 0, COMMAND_SIZE + 1, 0, 0, 0, 'a', 0, 0, 0));
                aycCommands.Add(new aycCommand("SetParsSPSerial", 'a', 1, 1, 1, 0, 1, 37, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 4));
                aycCommands.Add(new aycCommand("SetParsSPSerialPort", 'a', 1, 1, 1, 0, 1, 37, 0, COMMAND_SIZE, 0, 0, 0, 'a', 0, 1, 4));
                aycCommands.Add(new aycCommand("SetParsStreamControl", 'a', 1, 1, 1, 0, 1, 38, 0, 24, 0, 0, 0, 'a', 0, 0, 252));
                aycCommands.Add(new aycCommand("SetParsStreamControl", 'a', 1, 1, 1, 0, 1, 38, 0, 24, 0, 0, 0, 'a', 0, 0, 252));
                aycCommands.Add(new aycCommand("SetParsStreamControl", 'a', 1, 1, 1, 0, 1, 38, 0, 24, 0, 0, 0, 'a', 0, 0, 252));
                aycCommands.Add(new aycCommand("SetParsStreamControlStart", 'a', 1, 1, 1, 0, 1, 38, 0, 24, 0, 0, 0, 'a', 0, 0, 252));
                aycCommands.Add(new aycCommand("SetParsStreamDirectory", 'a', 1, 1, 1, 0, 1, 39, 0, 72, 0, 0, 0, 'a', 0, 0, 203));
                aycCommands.Add(new aycCommand("SetParsTrigger", 'a', 1, 1, 1, 0, 1, 40, 0, COMMAND_SIZE+1, 0, 0, 0, 'a', 0, 0, 1));
                aycCommands.Add(new aycCommand("SetParsTriggerRef", 'a', 1, 1, 1, 0, 1, 10, 0, 128, 0, 0, 0, 'a', 0, 0, 176));
                aycCommands.Add(new aycCommand("SetParsXRay", 'a', 1, 1, 1, 0, 1, 25, 0, 33, 0, 0, 0, 'a', 0, 0, 1));
                aycCommands.Add(new aycCommand("SetParsXRayCal", 'a', 1, 1, 1, 0, 1, 27, 0, 8, 0, 0, 0, 'a', 0, 1, 22));
                aycCommands.Add(new aycCommand("SetParsXRayControl", 'a', 1, 1, 1, 0, 1, 30, 0, COMMAND_SIZE + 1, 0, 0, 0, 'a', 0, 0, 12));
                aycCommands.Add(new aycCommand("SetParsXRayForce", 'a', 1, 1, 1, 0, 1, 29, 0, COMMAND_SIZE + 1, 0, 0, 0, 'a', 0, 0, 13));
                aycCommands.Add(new aycCommand("SetPVarsXRayCntrl", 'a', 1, 1, 1, 0, 1, 21, 0, COMMAND_SIZE / 2, 0, 0, 0, 'v', 0, 1, 7));
                aycCommands.Add(new aycCommand("SetUParsGeneralText", 'a', 1, 1, 1, 0, 1, 0, 0, 0, 4, 0, 0, 'u', 0, 0, 34));
            }

            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        #endregion

    }
}

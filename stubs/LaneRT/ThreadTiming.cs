// Stand-in for the real-time process's thread timing (052's RTThreadTiming V2 commands, RemoteCommands'
// ThreadTimingV2Command): it times its own two threads of work, the message loop and the commands it answers,
// in rings of elements laid out as 052's structures, and hands them to Lane_GUI as the real process does: the
// sizes, then each read-out written into the shared block THREAD_TIMING_DATA_EXCHANGE (the file that 037's
// MemoryMap maps in both processes), and a dump (*.ttd) in the base folder's Logs\Timing on RequestDump and
// WriteFaultQueue. No cameras, sensors or rejectors: their lists stay empty.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using RTThreadTiming;

namespace LaneRT
{
    static unsafe class ThreadTiming
    {
        public const int Command = 49;   // RemoteCommands.Commands.ThreadTimingV2Command
        public const int Loop = 0, Commands = 1;
        const int Items = 200, Events = 10;
        static readonly string[] names = { "Lane_RT message loop", "Lane_RT commands" };
        static readonly TimedThreadType[] types = { TimedThreadType.eTTT_Generic, TimedThreadType.eTTT_RemoteFactory };
        static readonly ThreadTimingElementV2[,] rings = new ThreadTimingElementV2[2, Items];
        static readonly int[] counts = new int[2];
        static bool enabled = true;
        static string sharedFile;

        /// <summary>One element of a thread's ring: now, its code point and, for a command, the command.</summary>
        public static void Record(int thread, int codePoint, int command)
        {
            if (!enabled) return;
            var e = new ThreadTimingElementV2 { HighResTicks = Stopwatch.GetTimestamp(), CodePoint = codePoint, SensorIndex = -1 };
            if (thread == Commands) { e.Extension.Type = TTElementExtensionType.eTTEXT_Command; e.Extension.Value1 = command; }
            rings[thread, counts[thread]++ % Items] = e;
        }

        static int ListSize { get { return Marshal.SizeOf(typeof(ListHeader)); } }
        static int QueueSize { get { return sizeof(ThreadTimingQueueHeader) + Items * sizeof(ThreadTimingElementV2); } }
        static int Size { get { return 2 * QueueSize + sizeof(EventTimingQueueHeader) + Events * sizeof(EventTimingElement) + 4 * ListSize; } }

        /// <summary>The timing data as the GUI reads it: the two queues, an empty event queue, four empty lists.</summary>
        static byte[] Data()
        {
            byte[] data = new byte[Size];
            fixed (byte* p0 = data)
            {
                byte* p = p0;
                for (int q = 0; q < 2; q++, p += QueueSize)
                {
                    var h = (ThreadTimingQueueHeader*)p;
                    h->Magic = ThreadTimingQueueHeader.MAGIC;
                    h->Version = 1;
                    h->Capacity = Items;
                    h->FirstElement = counts[q] % Items;
                    h->ElementCount = Math.Min(counts[q], Items);
                    h->ThreadType = types[q];
                    h->SensorIndex = -1;
                    byte[] name = Encoding.ASCII.GetBytes(names[q]);
                    for (int i = 0; i < name.Length && i < ThreadTimingQueueHeader.NAME_LENGTH - 1; i++) h->Name[i] = name[i];
                    var elements = (ThreadTimingElementV2*)(h + 1);
                    for (int i = 0; i < Items; i++) elements[i] = rings[q, i];
                }
                *(EventTimingQueueHeader*)p = new EventTimingQueueHeader { Magic = EventTimingQueueHeader.MAGIC, Version = 1, Capacity = Events };
                p += sizeof(EventTimingQueueHeader) + Events * sizeof(EventTimingElement);
                foreach (uint magic in new[] { CommandTableConfigData.LIST_MAGIC, EventConfigData.LIST_MAGIC, SensorConfigData.LIST_MAGIC, RejectorConfigData.LIST_MAGIC })
                {
                    *(ListHeader*)p = new ListHeader { Magic = magic, Version = 1 };
                    p += ListSize;
                }
            }
            return data;
        }

        /// <summary>The answer to a ThreadTimingV2RequestData: the request, its result and reply fields filled in.</summary>
        public static byte[] Answer(int lane, byte[] request)
        {
            if (request.Length < sizeof(ThreadTimingV2RequestData)) return null;
            byte[] reply = (byte[])request.Clone();
            fixed (byte* p = reply)
            {
                var r = (ThreadTimingV2RequestData*)p;
                r->Base.CommandResult = ThreadTimingV2CommandResult.eTTResult_OK;
                switch (r->Base.Command)
                {
                    case ThreadTimingV2Command.eTTC_GetSizes:
                        r->OptionalInt1 = 2;
                        r->OptionalInt2 = Items;
                        r->OptionalInt3 = Events;
                        r->OptionalLong1 = r->OptionalLong2 = r->OptionalLong3 = r->OptionalLong4 = ListSize;
                        r->OptionalLong5 = 0;
                        break;
                    case ThreadTimingV2Command.eTTC_ConnectDataExchange:
                        // the block the GUI made, by 037's MemoryMap's name for it
                        string folder = Path.Combine(Directory.Exists("/dev/shm") ? "/dev/shm" : Path.GetTempPath(), "Intellispec");
                        sharedFile = Path.Combine(folder, "Thread Timing Data Exchange " + lane);
                        if (!File.Exists(sharedFile) || r->OptionalInt1 < Size) { sharedFile = null; r->Base.CommandResult = ThreadTimingV2CommandResult.eTTResult_Error; }
                        break;
                    case ThreadTimingV2Command.eTTC_DisconnectDataExchange:
                        sharedFile = null;
                        break;
                    case ThreadTimingV2Command.eTTC_ReadOut:
                        if (sharedFile == null) { r->Base.CommandResult = ThreadTimingV2CommandResult.eTTResult_Error; break; }
                        byte[] data = Data();
                        using (var fs = new FileStream(sharedFile, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                            fs.Write(data, 0, data.Length);
                        r->OptionalInt1 = data.Length;
                        r->OptionalInt2 = (int)DataStatus.eOK;
                        r->OptionalLong1 = Stopwatch.GetTimestamp();
                        r->OptionalLong2 = DateTimeOffset.Now.ToUnixTimeSeconds();
                        r->OptionalLong3 = Stopwatch.Frequency;
                        break;
                    case ThreadTimingV2Command.eTTC_RequestDump:
                        Dump("");
                        break;
                    case ThreadTimingV2Command.eTTC_WriteFaultQueue:
                        Dump("_" + (WriteFaultQueueReason)r->OptionalInt1);
                        break;
                    case ThreadTimingV2Command.eTTC_EnableThreadTiming:
                        enabled = r->OptionalInt1 != 0;
                        break;
                }
            }
            return reply;
        }

        /// <summary>A dump file as ThreadTimingV2DataExchange.Load reads it: header, the data, footer; its checksum.</summary>
        static void Dump(string suffix)
        {
            byte[] data = Data();
            int nHeader = sizeof(ThreadTimingFileHeader), nFooter = sizeof(ThreadTimingFileFooter);
            byte[] file = new byte[nHeader + data.Length + nFooter];
            fixed (byte* p = file)
            {
                var h = (ThreadTimingFileHeader*)p;
                byte[] title = Encoding.ASCII.GetBytes("Thread Timing V2 Dump");
                for (int i = 0; i < title.Length; i++) h->Title[i] = title[i];
                h->Version = ThreadTimingFileHeader.CURRENT_VERSION;
                h->nBytesInFile = file.Length;
                h->Status = DataStatus.eOK;
                h->ReadOutTime_ticks = Stopwatch.GetTimestamp();
                h->ReadOutTime_tm = DateTimeOffset.Now.ToUnixTimeSeconds();
                h->Frequency_ticksPerSecond = Stopwatch.Frequency;
                h->nQueues = 2;
                h->nMaxItemsPerThreadQueue = Items;
                h->nMaxEventQueueItems = Events;
                h->nCommandTableSize_bytes = h->nEventInfoListSize_bytes = h->nSensorInfoListSize_bytes = h->nRejectorInfoListSize_bytes = ListSize;
                Marshal.Copy(data, 0, (IntPtr)(p + nHeader), data.Length);
                ((ThreadTimingFileFooter*)(p + nHeader + data.Length))->Magic = ThreadTimingFileFooter.MAGIC;
                int checksum = 1;
                for (int k = 0; k < file.Length; k++) checksum += (file[k] == 0 ? 1 : file[k]) * (k + 1);
                h->nFileChecksum = checksum;
            }
            string folder = Path.Combine(System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE") ?? "C:",
                System.Environment.GetEnvironmentVariable("SELMERIX_BASEDIRECTORY") ?? "Selmerix", "Logs", "Timing");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "Lane_RT " + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss.fff") + suffix + ".ttd"), file);
        }
    }
}

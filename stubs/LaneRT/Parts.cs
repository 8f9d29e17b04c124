// Stand-in for the real-time process's inspection of parts (cameras, part tracker and inspections that these
// machines lack): while the lane is online a part comes every Interval_ms, seen by every sensor. What inspects
// it (the lane, a sensor, a group, an inspection by its ID) finds a flaw on it when the part's number and its own
// key hash so; a part with a flaw is rejected. It counts the parts and rejects since the last reset (and in the
// last N parts since the last "last N" clear) as StatisticsCommands' RejectData, draws each sensor's last part (a plain picture,
// a flaw a dark spot) into that sensor's heartbeat image block, its latest parts with a flaw into its defect
// images block, and the burst rate into the generic shared structure: the blocks of 037's MemoryMap in
// /dev/shm/Intellispec that Lane_GUI maps (the image blocks only where Lane_GUI made them).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace LaneRT
{
    static unsafe partial class Parts
    {
        public const int Interval_ms = 200;
        public const int Lane = -1;   // the key of the lane's own count
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static long onlineSince_ms = -1, madeBefore, pulseBefore, reset, lastNCleared, drawn = -2;   // (-2: the burst rate is written at the start)
        static uint burstRate_ppm;

        static long Made { get { return MadeAt(clock.ElapsedMilliseconds); } }
        static long MadeAt(long ms) { return madeBefore + (onlineSince_ms < 0 ? 0 : (ms - onlineSince_ms) / Interval_ms); }

        public static void GoOnline(bool online)
        {
            if (online == onlineSince_ms >= 0) return;
            long now = clock.ElapsedMilliseconds;   // (read once: the pulse and the part of one moment)
            if (!online) { pulseBefore = PulseAt(now); madeBefore = MadeAt(now); }   // (the belt stops where it is)
            onlineSince_ms = online ? now - Interval_ms + 1 : -1;
        }

        // PartTrackerCommands' GetInputs, InputOutputStates (packed): Outputs0, BoardTemperature, TimeStamp, Inputs0, EncoderCount,
        // EncoderRate_Hz, PartRate_ppm. The belt's encoder counts EncoderPulsesPerPart pulses from one part to the next, so its count
        // (the parts made, and how far the last has come), its rate and the part rate are the parts'; its A and B inputs (0, 1) are
        // the count's quadrature phases, and the part-present eye PDE(0) (input 3) sees each part for its first PartPulses pulses.
        const int EncoderPulsesPerPart = 50, PartPulses = 20;

        static long PulseAt(long ms) { return onlineSince_ms >= 0 ? (ms - onlineSince_ms) % Interval_ms * EncoderPulsesPerPart / Interval_ms : pulseBefore; }

        public static byte[] InputOutputStates()
        {
            bool online = onlineSince_ms >= 0;
            long now = clock.ElapsedMilliseconds;   // (read once: the pulse and the part of one moment, so the count never steps back)
            long pulse = PulseAt(now);
            uint count = unchecked((uint)(MadeAt(now) * EncoderPulsesPerPart + pulse));
            uint inputs = (count + 1) / 2 % 2 | count / 2 % 2 << 1 | (online && pulse < PartPulses ? 1u << 3 : 0);
            var states = new byte[22];
            BitConverter.GetBytes(unchecked((uint)now + 1)).CopyTo(states, 6);   // (a time stamp, not 0: the tracker answered)
            BitConverter.GetBytes(inputs).CopyTo(states, 10);
            BitConverter.GetBytes(count).CopyTo(states, 14);
            BitConverter.GetBytes((ushort)(online ? EncoderPulsesPerPart * 1000 / Interval_ms : 0)).CopyTo(states, 18);
            BitConverter.GetBytes((ushort)(online ? 60000 / Interval_ms : 0)).CopyTo(states, 20);
            return states;
        }

        public static void Reset() { reset = lastNCleared = Made; }
        public static void ClearLastN() { lastNCleared = Made; }
        public static void ResetBurstRate() { burstRate_ppm = 0; }

        static bool Flaw(long part, int key)
        {
            uint h = unchecked((uint)part * 2654435761u ^ (uint)key * 40503u);
            h ^= h >> 15;
            return unchecked(h * 2246822519u) >> 29 == 0;   // one part in eight
        }

        static int Rejects(long from, long to, int key)
        {
            int n = 0;
            for (long part = from; part < to; part++) if (Flaw(part, key)) n++;
            return n;
        }

        /// <summary>RejectData (Total, Rejected, LastNRejected, Warnings) of what the key names.</summary>
        public static int[] RejectData(int key)
        {
            long made = Made;
            return new[] { (int)(made - reset), Rejects(reset, made, key), Rejects(Math.Max(Math.Max(reset, lastNCleared), made - lastN), made, key), 0 };
        }

        /// <summary>Once a new part came: its picture into each sensor's heartbeat block, the burst rate.</summary>
        public static void Show(int lane)
        {
            long part = Made - 1;
            if (part == drawn) return;
            long previous = drawn;
            drawn = part;
            if (part >= 1) burstRate_ppm = 60000 / Interval_ms;   // two parts Interval_ms apart
            string folder = Path.Combine(Directory.Exists("/dev/shm") ? "/dev/shm" : Path.GetTempPath(), "Intellispec");
            // BurstRateField: SessionMarker0, BurstRate_ppm, SessionMarker1 (the markers equal: not being written)
            Write(Path.Combine(folder, "Generic Shared Structure " + lane), BitConverter.GetBytes(0), BitConverter.GetBytes(burstRate_ppm), BitConverter.GetBytes(0));
            for (int sensor = 0; sensor < 16 && part >= 0; sensor++)
            {
                string block = Path.Combine(folder, "Heartbeat Image " + lane + "." + sensor);
                if (File.Exists(block)) Write(block, Picture(part, sensor));
            }
            for (long flawed = Math.Max(previous + 1, defectsCleared); flawed <= part; flawed++)
                for (int sensor = 0; sensor < 16; sensor++)
                    if (Flaw(flawed, sensor)) AddDefect(lane, sensor, flawed);
        }

        // Each sensor's latest defects (its parts with a flaw since its defect images were last cleared), as Lane_GUI's
        // reject images show them, in the block "Defect Images <lane>.<sensor>" (only where Lane_GUI made it): int Count
        // (the defects since the clear), int Capacity, int Width, int Height, then Capacity slots, defect n in slot
        // n % Capacity: int PartID, int (0), long TimeStamp (Unix time, s), long HighResCounterTicks (Stopwatch), the
        // picture (Height rows top down, 24 bits a pixel, each row padded to 4 bytes). Count is written last.
        const int DefectCapacity = 100;
        static readonly int[] defectCount = new int[16];

        static string DefectBlock(int lane, int sensor)
        {
            return Path.Combine(Directory.Exists("/dev/shm") ? "/dev/shm" : Path.GetTempPath(), "Intellispec", "Defect Images " + lane + "." + sensor);
        }

        static void AddDefect(int lane, int sensor, long part)
        {
            string block = DefectBlock(lane, sensor);
            if (!File.Exists(block)) return;
            byte[] picture = Picture(part, sensor)[1];
            long slot = 16 + defectCount[sensor] % DefectCapacity * (24L + picture.Length);
            WriteAt(block, slot, BitConverter.GetBytes((int)part), new byte[4], BitConverter.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeSeconds()),
                BitConverter.GetBytes(Stopwatch.GetTimestamp()), picture);
            WriteAt(block, 0, BitConverter.GetBytes(++defectCount[sensor]), BitConverter.GetBytes(DefectCapacity), BitConverter.GetBytes(160), BitConverter.GetBytes(120));
        }

        /// <summary>A 160x120 picture of the part: a disc that moves along the belt, a dark spot where it has a flaw.</summary>
        static byte[][] Picture(long part, int sensor)
        {
            using (var bitmap = new Bitmap(160, 120, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.FromArgb(40, 60, 80));
                    int x = 10 + (int)(part * 17 % 80);
                    g.FillEllipse(Brushes.Gainsboro, x, 25, 70, 70);
                    if (Flaw(part, sensor)) g.FillEllipse(Brushes.Black, x + 25, 45, 18, 18);
                    g.DrawString("#" + part, SystemFonts.DefaultFont, Brushes.White, 2, 2);
                }
                BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, 160, 120), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                try
                {
                    var descriptor = new SharedImage { Buffer = new ImageBuffer { Info = new ImageInfo { MagicID = -2091470893, Width = 160, Height = 120, BitsPerPixel = 24, HPadding = bits.Stride - 3 * 160 }, ImageData = (IntPtr)64 } };
                    byte[] head = new byte[64], data = new byte[bits.Stride * 120];
                    fixed (byte* p = head) *(SharedImage*)p = descriptor;
                    Marshal.Copy(bits.Scan0, data, 0, data.Length);
                    return new[] { head, data };
                }
                finally { bitmap.UnlockBits(bits); }
            }
        }

        /// <summary>Writes the parts one after the other at the start of the block.</summary>
        static void Write(string file, params byte[][] parts) { WriteAt(file, 0, parts); }

        static void WriteAt(string file, long at, params byte[][] parts)
        {
            try
            {
                using (var fs = new FileStream(file, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    fs.Position = at;
                    foreach (byte[] part in parts) fs.Write(part, 0, part.Length);
                }
            }
            catch (IOException) { }   // Lane_GUI has not made the block yet
        }

        // 037's SharedImageBuffer (its session markers, ImageBuffer and ImageInfo) as ImageMemoryMap reads it;
        // the pixels follow 64 bytes into the block.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct ImageInfo { public int MagicID, Width, Height, BitsPerPixel, HPadding; }
        struct ImageBuffer { public ImageInfo Info; public IntPtr ImageData; }
        struct SharedImage { public int SessionMarker0; public ImageBuffer Buffer; public int SessionMarker1; }

        // ImageCommands' SaveImages and ClearAllDefectImages (the lane's Save Images and Clear All Defect Images menus): a
        // sensor's pictures of the last 100 parts, or of its latest parts (at most 100) with a flaw since its defect
        // images were last cleared, saved as Filename###.bmp (### the part's number) into Path, in the background: a
        // picture each pass of the loop (SaveNext). The save reports its count and its end for the lane's task that the
        // request names (BackgroundProgressInfo), in the lane's block "Background Progress <lane>" (where the lane made it):
        // the task's slot (ID % 64, four ints: ID, count, state, cancel request) takes the count and the state (1 running,
        // 4 cancelled, 5 failed: the folder takes no picture, 6 completed); the lane's cancel request (1) ends the save.
        static long defectsCleared;

        public static void ClearDefectImages(int lane)
        {
            defectsCleared = Made;
            Array.Clear(defectCount, 0, defectCount.Length);
            for (int sensor = 0; sensor < 16; sensor++)
                if (File.Exists(DefectBlock(lane, sensor))) WriteAt(DefectBlock(lane, sensor), 0, new byte[4]);
        }

        class Save { public int Task, Sensor, Saved; public string Folder, Name; public Queue<long> Parts = new Queue<long>(); }
        static readonly List<Save> saves = new List<Save>();

        /// <summary>ImageSaveRequest (packed): DataSize, SensorIndex[100], PartID[100], TimeStamp[100], SetToSave, Path[2048], Filename[100] (UTF-16), BackgroundProgressInfo.</summary>
        public static void SaveImages(int lane, byte[] request)
        {
            var save = new Save { Sensor = BitConverter.ToInt32(request, 4), Folder = Text(request, 1608, 2048), Name = Text(request, 5704, 100), Task = BitConverter.ToInt32(request, 5904) };
            bool defects = BitConverter.ToInt32(request, 1604) == 1;   // SaveSet.LatestDefects
            long made = Made;   // (parts keep coming while it saves)
            for (long part = made - 1; part >= (defects ? defectsCleared : Math.Max(0, made - 100)) && save.Parts.Count < 100; part--)
                if (!defects || Flaw(part, save.Sensor)) save.Parts.Enqueue(part);
            saves.Add(save);
            Report(lane, save, 1);
        }

        /// <summary>Each save writes its next picture, or ends (all written, or the lane asked it to stop).</summary>
        public static void SaveNext(int lane)
        {
            foreach (Save save in saves.ToArray())
            {
                int[] slot = ProgressSlot(lane, save.Task);
                bool cancelled = slot != null && slot[3] == 1;
                bool failed = false;
                if (!cancelled && save.Parts.Count > 0)
                {
                    failed = !SavePicture(save.Parts.Dequeue(), save.Sensor, save.Folder, save.Name);
                    if (!failed) save.Saved++;
                }
                bool ended = cancelled || failed || save.Parts.Count == 0;
                Report(lane, save, ended ? (cancelled ? 4 : failed ? 5 : 6) : 1);
                if (ended) saves.Remove(save);
            }
        }

        static string ProgressBlock(int lane)
        {
            return Path.Combine(Directory.Exists("/dev/shm") ? "/dev/shm" : Path.GetTempPath(), "Intellispec", "Background Progress " + lane);
        }

        /// <summary>The task's slot (ID, count, state, cancel request), while the lane keeps it for the task; else null.</summary>
        static int[] ProgressSlot(int lane, int task)
        {
            var slot = new int[4];
            try
            {
                using (var fs = new FileStream(ProgressBlock(lane), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var bytes = new byte[16];
                    fs.Position = 16 * (task % 64);
                    if (fs.Read(bytes, 0, 16) < 16) return null;
                    Buffer.BlockCopy(bytes, 0, slot, 0, 16);
                }
            }
            catch (IOException) { return null; }   // the lane made no block
            return slot[0] == task ? slot : null;
        }

        static void Report(int lane, Save save, int state)
        {
            if (ProgressSlot(lane, save.Task) != null)
                WriteAt(ProgressBlock(lane), 16 * (save.Task % 64) + 4, BitConverter.GetBytes(save.Saved), BitConverter.GetBytes(state));
        }

        /// <summary>False when the folder takes no picture (the save ends with an error).</summary>
        static bool SavePicture(long part, int sensor, string folder, string name)
        {
            byte[] pixels = Picture(part, sensor)[1];
            using (var bitmap = new Bitmap(160, 120, PixelFormat.Format24bppRgb))
            {
                BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, 160, 120), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                Marshal.Copy(pixels, 0, bits.Scan0, pixels.Length);
                bitmap.UnlockBits(bits);
                // (through a file stream: Lane_GUI's backslash folders reach GDI+ only as MONO_IOMAP maps them;
                // written whole under another name first, so that no reader sees a half-written picture)
                string path = Path.Combine(folder, name + part.ToString("D3") + ".bmp");
                try
                {
                    Directory.CreateDirectory(folder);
                    using (FileStream file = File.Create(path + ".part"))
                        bitmap.Save(file, ImageFormat.Bmp);
                    File.Delete(path);
                    File.Move(path + ".part", path);
                }
                catch (Exception x) when (x is ArgumentException || x is IOException || x is UnauthorizedAccessException || x is NotSupportedException) { return false; }
            }
            return true;
        }

        // RemoteCommands' ConfigureImageAutoSave (Auto-Save Images' Start and Stop): the sensor's pictures of the parts made
        // from Start on, at most the quantity asked, saved into the folder as root [+ date and time] + part number (.bmp)
        // as the lane's next messages come (SaveAutoSaved); a folder that takes no picture stops it.
        static string[] autoSave;
        static long autoSaveFrom, autoSaved;

        /// <summary>
        /// Its strings: sensor, enabled, online, path, quantity, root, file name mode, register mode (UTF-16, each ended by a 0).
        /// The answer: 0, or 1 (a failure, as the lane's commands are answered one) for a folder that can't be made (none,
        /// say): then nothing is saved.
        /// </summary>
        public static int ConfigureImageAutoSave(byte[] data)
        {
            SaveAutoSaved();
            string[] values = System.Text.Encoding.Unicode.GetString(data).Split('\0');
            autoSave = values[1] == "1" ? values : null;
            autoSaveFrom = autoSaved = Made;
            try
            {
                if (autoSave != null) Directory.CreateDirectory(autoSave[3]);
                return 0;
            }
            catch (Exception x) when (x is ArgumentException || x is IOException || x is UnauthorizedAccessException || x is NotSupportedException)
            {
                autoSave = null;
                return 1;
            }
        }

        public static void SaveAutoSaved()
        {
            if (autoSave == null) return;
            for (; autoSave != null && autoSaved < Made && autoSaved < autoSaveFrom + int.Parse(autoSave[4]); autoSaved++)
                if (!SavePicture(autoSaved, int.Parse(autoSave[0]), autoSave[3], autoSave[5] + (autoSave[6] == "0" ? DateTime.Now.ToString("_yyyyMMdd_HHmmss_") : "")))   // 0: FilenameIncludesDateTime
                    autoSave = null;   // the folder takes no picture: the auto-save stops
        }

        static string Text(byte[] bytes, int at, int chars)
        {
            string text = System.Text.Encoding.Unicode.GetString(bytes, at, 2 * chars);
            return text.IndexOf('\0') < 0 ? text : text.Substring(0, text.IndexOf('\0'));
        }
    }
}

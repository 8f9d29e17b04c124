using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using Misc.Intellispec;

namespace Misc.Intellispec
{
    /// <summary>
    /// The profiler of the editors. Timing (IsTiming) adds up the time spent in each region
    /// between enterRegion and exitRegion; show writes the table of regions. Tracing (IsTracing)
    /// keeps a line, with its time since the reference time, for each PrintEnter, PrintExit and
    /// PrintHit; dump writes them to the debug output, dumpToNextFile to a numbered file.
    /// </summary>
    public static class ISpecProfiler
    {
        public static bool IsTracing = false;
        public static bool IsTiming = false;

        class RegionStats
        {
            public int Count;
            public int Depth;
            public long StartTicks;
            public long TotalTicks;
        }

        static readonly object s_lock = new object();
        static readonly Stopwatch s_clock = Stopwatch.StartNew();
        static long s_referenceTicks = 0;
        static readonly Dictionary<ProfRegion, RegionStats> s_regions = new Dictionary<ProfRegion, RegionStats>();
        static readonly List<string> s_traceLines = new List<string>();
        static int s_traceDepth = 0;

        static double Milliseconds(long ticks)
        {
            return ticks * 1000.0 / Stopwatch.Frequency;
        }

        /// <summary>The times of the trace and of show are counted from now.</summary>
        public static void resetReferenceTime()
        {
            lock (s_lock) { s_referenceTicks = s_clock.ElapsedTicks; }
        }

        /// <summary>Forgets the regions' times.</summary>
        public static void clear()
        {
            lock (s_lock) { s_regions.Clear(); }
        }

        public static void enterRegion(ProfRegion region)
        {
            lock (s_lock)
            {
                RegionStats stats;
                if (!s_regions.TryGetValue(region, out stats))
                {
                    stats = new RegionStats();
                    s_regions.Add(region, stats);
                }
                // Nested entries of one region count once, from the outermost.
                if (stats.Depth++ == 0)
                    stats.StartTicks = s_clock.ElapsedTicks;
            }
        }

        public static void exitRegion(ProfRegion region)
        {
            lock (s_lock)
            {
                RegionStats stats;
                if (!s_regions.TryGetValue(region, out stats) || stats.Depth == 0)
                    return;
                if (--stats.Depth == 0)
                {
                    stats.TotalTicks += s_clock.ElapsedTicks - stats.StartTicks;
                    stats.Count++;
                }
            }
        }

        /// <summary>
        /// Writes the table of regions (count, total and mean time) to the file.
        /// </summary>
        public static void show(string sFilePath)
        {
            var sb = new StringBuilder();
            lock (s_lock)
            {
                sb.AppendLine(string.Format("Profile at {0:s}, {1:F1} ms after the reference time",
                    DateTime.Now, Milliseconds(s_clock.ElapsedTicks - s_referenceTicks)));
                sb.AppendLine(string.Format("{0,-60} {1,8} {2,12} {3,12}", "Region", "Count", "Total ms", "Mean ms"));
                foreach (var kv in s_regions)
                {
                    double total = Milliseconds(kv.Value.TotalTicks);
                    sb.AppendLine(string.Format("{0,-60} {1,8} {2,12:F2} {3,12:F2}", kv.Key, kv.Value.Count, total,
                        kv.Value.Count == 0 ? 0.0 : total / kv.Value.Count));
                }
            }
            WriteFile(sFilePath, sb.ToString());
        }

        /// <summary>Starts a new trace.</summary>
        public static void PrintTraceStart()
        {
            lock (s_lock)
            {
                s_traceLines.Clear();
                s_traceDepth = 0;
                s_referenceTicks = s_clock.ElapsedTicks;
            }
            AddTraceLine("start");
        }

        public static void PrintEnter(string sWhat)
        {
            AddTraceLine("> " + sWhat);
            lock (s_lock) { s_traceDepth++; }
        }

        public static void PrintExit(string sWhat)
        {
            lock (s_lock) { if (s_traceDepth > 0) s_traceDepth--; }
            AddTraceLine("< " + sWhat);
        }

        public static void PrintHit(string sWhat)
        {
            AddTraceLine("* " + sWhat);
        }

        static void AddTraceLine(string sText)
        {
            lock (s_lock)
            {
                s_traceLines.Add(string.Format("{0,10:F2} {1}{2}",
                    Milliseconds(s_clock.ElapsedTicks - s_referenceTicks), new string(' ', 2 * s_traceDepth), sText));
            }
        }

        /// <summary>Writes the trace to the debug output.</summary>
        public static void dump()
        {
            string[] lines;
            lock (s_lock) { lines = s_traceLines.ToArray(); }
            foreach (string sLine in lines)
                DebugOut.TraceLine("Profiler", "{0}", sLine);
        }

        /// <summary>
        /// Writes the trace to the next free numbered file beside the path ("name.0001.ext").
        /// </summary>
        public static void dumpToNextFile(string sFilePath)
        {
            string[] lines;
            lock (s_lock) { lines = s_traceLines.ToArray(); }
            string sDir = Path.GetDirectoryName(sFilePath);
            string sName = Path.GetFileNameWithoutExtension(sFilePath) + ".{0:D4}" + Path.GetExtension(sFilePath);
            for (int i = 1; i < 10000; i++)
            {
                string sPath = Path.Combine(sDir, string.Format(sName, i));
                if (!System.IO.File.Exists(sPath))
                {
                    WriteFile(sPath, string.Join(System.Environment.NewLine, lines));
                    return;
                }
            }
        }

        static void WriteFile(string sPath, string sText)
        {
            string sDir = Path.GetDirectoryName(sPath);
            if (!string.IsNullOrEmpty(sDir) && !Directory.Exists(sDir))
                Directory.CreateDirectory(sDir);
            System.IO.File.WriteAllText(sPath, sText);
        }

        /// <summary>
        /// A region that a method enters and leaves, timed while IsTiming is on.
        /// </summary>
        public sealed class Point
        {
            readonly ProfRegion m_region;
            public Point(ProfRegion region) { m_region = region; }
            public void Enter() { if (IsTiming) enterRegion(m_region); }
            public void Leave() { if (IsTiming) exitRegion(m_region); }
        }

        /// <summary>The regions that methods enter and leave.</summary>
        public static class EndPoint
        {
            public static readonly Point InspectionManager_SaveViaPSerialization = new Point(ProfRegion.InspectionManager_SaveViaPSerialization);
        }
    }
}

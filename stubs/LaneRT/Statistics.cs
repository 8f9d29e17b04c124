// Stand-in for the real-time process's statistics besides RejectData's counts (Parts): the window of its "last N"
// counts (the lane configuration's last_n), the part tracker's reject statistics (the parts passed and those sent
// to each rejector since its last clear) and the head of the SPC report's data (its parts since its last clear).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace LaneRT
{
    static partial class Parts
    {
        static int lastN = 100;   // (the window of the lane's statistics grid, where the configuration names none)
        static int[] rejector = { 0 };   // each sensor's rejector (0: the first)

        /// <summary>The lane's configuration file (its folder under SELMERIX_BASEDRIVE).</summary>
        public static string ConfigurationFile(int lane)
        {
            return Path.Combine(Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE") ?? "C:",
                Environment.GetEnvironmentVariable("SELMERIX_BASEDIRECTORY") ?? "Selmerix", "Lane " + lane, "Configuration", "Configuration.SC");
        }

        /// <summary>The lane's configuration file, as the real-time process starts: last_n, each sensor's rejector.</summary>
        public static void ReadConfiguration(int lane)
        {
            string file = ConfigurationFile(lane);
            if (!File.Exists(file)) return;
            string xml = File.ReadAllText(file);
            Match n = Regex.Match(xml, "<last_n>(\\d+)</last_n>");
            if (n.Success) lastN = int.Parse(n.Groups[1].Value);
            int[] rejectors = Regex.Matches(xml, "<rejecter_selection>(\\d+)</rejecter_selection>").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            if (rejectors.Length > 0) rejector = rejectors;
        }

        /// <summary>RemoteCommands' SetSensorRejecter.</summary>
        public static void SetRejector(int sensor, int rejector0)
        {
            CountTracked();   // (the parts before went to the rejector before)
            if (sensor >= rejector.Length) Array.Resize(ref rejector, sensor + 1);
            rejector[sensor] = rejector0;
        }

        // GetPartTrackerRejectStatistics: a part the lane rejects goes to the rejector of its first sensor that found a
        // flaw on it (of the first sensor where none did).
        static long tracked, trackerClearedTicks = Stopwatch.GetTimestamp();
        static readonly int[] trackerCounts = new int[5];   // Rejected[4], Passed

        static void CountTracked()
        {
            for (long made = Made; tracked < made; tracked++)
                trackerCounts[Flaw(tracked, Lane) ? rejector[Enumerable.Range(0, rejector.Length).FirstOrDefault(s => Flaw(tracked, s))] : 4]++;
        }

        /// <summary>RejectStatistics: TimeLastCleared_highResTicks, Rejected[4], Passed; cleared after the read-out if asked.</summary>
        public static byte[] RejectStatistics(bool clear)
        {
            CountTracked();
            byte[] data = new byte[28];
            BitConverter.GetBytes(trackerClearedTicks).CopyTo(data, 0);
            for (int i = 0; i < trackerCounts.Length; i++) BitConverter.GetBytes(trackerCounts[i]).CopyTo(data, 8 + 4 * i);
            if (clear) { Array.Clear(trackerCounts, 0, trackerCounts.Length); trackerClearedTicks = Stopwatch.GetTimestamp(); }
            return data;
        }

        // ResetSPCReportContinuousStatistics: the SPC report's data counts the parts from then on (the lane asks the same
        // data for its continuous and its last N report; ResetSPCReportLastNStatistics leaves it).
        static long spcCleared, spcClearedAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();   // (Unix time, s; they start with the process)

        public static void ClearSPCReport()
        {
            spcCleared = Made;
            spcClearedAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>SPCCoherentData: RequestFlags, MeasurementCount (none), TimeCleared, TotalParts, the machine parts (none).</summary>
        public static byte[] SPCReportHead()
        {
            byte[] head = new byte[52];
            BitConverter.GetBytes(spcClearedAt).CopyTo(head, 8);
            BitConverter.GetBytes(Made - spcCleared).CopyTo(head, 16);
            return head;
        }
    }
}

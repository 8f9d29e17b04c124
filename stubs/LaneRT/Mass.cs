// Stand-in for a mass sensor's readings (the sensor and its emitters' controller, which these machines lack): each part
// of the stream (Parts) that a sensor reads gives a backlight reading, the light of its emitters as the lane last set
// them (SetMassEmitterParameters: each enabled emitter 4 counts a DAC step, the converter full at 4095), a bottle reading,
// that light through the part (its transmission computed from its number and the sensor), and a processed reading, the
// part's absorption (1 - bottle / backlight) in thousandths. A part with a flaw is also a failed reading. In calibration
// mode (StartMassCalibrationMode) the sensor reads the item placed in it at once: the next of its own items off the line.
using System;
using System.Collections.Generic;

namespace LaneRT
{
    static partial class Parts
    {
        const int MassSensors = 16;
        static readonly int[][] emitters = new int[MassSensors][];   // Enables (1 inner, 2 middle, 4 outer), DAC1..3
        static readonly List<int[]>[] massReadings = Lists(), massFailed = Lists();
        static readonly long[] placed = new long[MassSensors];
        static long massRead;

        /// <summary>SetMassEmitterParameters: MassEMitterData (SensorIndex, Enables, DAC1..4); the parts made so far were read under the old light.</summary>
        public static void SetMassEmitters(byte[] data)
        {
            ReadMass();
            int sensor = BitConverter.ToInt32(data, 0);
            if (sensor >= 0 && sensor < MassSensors)
                emitters[sensor] = new[] { BitConverter.ToInt32(data, 4), BitConverter.ToInt32(data, 8), BitConverter.ToInt32(data, 12), BitConverter.ToInt32(data, 16) };
        }

        /// <summary>StartMassCalibrationMode: a reading of the item now placed in the sensor.</summary>
        public static void ReadPlaced(int sensor)
        {
            ReadMass();
            if (sensor >= 0 && sensor < MassSensors) MassReading(sensor, -++placed[sensor]);
        }

        /// <summary>
        /// MassRetroResults: the last 100 bottle, backlight and processed readings, the last 100 failed bottle and processed
        /// readings and their parts (-1: an empty slot); emptied after with reset (GetMassResultsAndReset).
        /// </summary>
        public static int[] MassResults(int sensor, bool reset)
        {
            ReadMass();
            int[] results = new int[6 * 100];
            for (int i = 0; i < results.Length; i++) results[i] = -1;
            if (sensor < 0 || sensor >= MassSensors) return results;
            for (int i = 0; i < massReadings[sensor].Count; i++)
                for (int k = 0; k < 3; k++) results[100 * k + i] = massReadings[sensor][i][k];
            for (int i = 0; i < massFailed[sensor].Count; i++)
            {
                results[300 + i] = massFailed[sensor][i][0];
                results[400 + i] = massFailed[sensor][i][2];
                results[500 + i] = massFailed[sensor][i][3];
            }
            if (reset) { massReadings[sensor].Clear(); massFailed[sensor].Clear(); }
            return results;
        }

        static void ReadMass()
        {
            long made = Made;
            for (massRead = Math.Max(massRead, made - 100); massRead < made; massRead++)
                for (int sensor = 0; sensor < MassSensors; sensor++) MassReading(sensor, massRead);
        }

        static void MassReading(int sensor, long part)
        {
            int[] e = emitters[sensor] ?? new int[4];
            int light = 0;
            for (int i = 0; i < 3; i++) if ((e[0] >> i & 1) != 0) light += 4 * e[1 + i];
            uint h = unchecked((uint)part * 2246822519u ^ (uint)(sensor + 1) * 3266489917u);
            h ^= h >> 13;
            double transmission = 0.2 + 0.6 * (unchecked(h * 668265263u) >> 8) / (double)(1 << 24);   // 0.2 to 0.8
            int backlight = Math.Min(4095, light), bottle = Math.Min(4095, (int)(light * transmission));
            int[] reading = { bottle, backlight, backlight > 0 ? 1000 - 1000 * bottle / backlight : 0, (int)part };
            Keep(massReadings, sensor, reading);
            if (part >= 0 && Flaw(part, sensor)) Keep(massFailed, sensor, reading);
        }

        static List<int[]>[] Lists() { return Array.ConvertAll(new int[MassSensors], i => new List<int[]>()); }

        static void Keep(List<int[]>[] lists, int sensor, int[] reading)
        {
            List<int[]> list = lists[sensor];
            if (list.Count == 100) list.RemoveAt(0);
            list.Add(reading);
        }
    }
}

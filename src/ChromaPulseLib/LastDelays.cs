using System.Collections.Generic;

namespace ChromaPulseLib
{
    // -----------------------------------------------------------------------------------------------------
    /// <summary>
    /// The 16 output delays last set to each lighting control board, by board address, so that an
    /// edit session restores them for the outputs it does not set again.
    /// </summary>
    // -----------------------------------------------------------------------------------------------------
    public static class LastDelays
    {
        private static readonly Dictionary<uint, int[]> s_delays = new Dictionary<uint, int[]>();

        /// <summary>Copies the delays stored for the board into Delays; leaves it as it is when none are.</summary>
        public static void GetLastDelays(uint IPAddress, int[] Delays)
        {
            lock (s_delays)
            {
                int[] last;
                if (s_delays.TryGetValue(IPAddress, out last))
                    System.Array.Copy(last, Delays, System.Math.Min(last.Length, Delays.Length));
            }
        }

        public static void SetLastDelays(uint IPAddress, int[] Delays)
        {
            lock (s_delays)
            {
                s_delays[IPAddress] = (int[])Delays.Clone();
            }
        }

        public static void ClearAll()
        {
            lock (s_delays)
            {
                s_delays.Clear();
            }
        }
    }
}

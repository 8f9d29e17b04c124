using System.Collections.Generic;

namespace ChromaPulseLib
{
    // -----------------------------------------------------------------------------------------------------
    /// <summary>
    /// The 16 output dwells last sent to each lighting control board, by board address, so that an
    /// edit session restores them for the outputs it does not set again.
    /// </summary>
    // -----------------------------------------------------------------------------------------------------
    public static class LastIntensities
    {
        private static readonly Dictionary<uint, int[]> s_dwells = new Dictionary<uint, int[]>();

        /// <summary>Copies the dwells stored for the board into Dwells; leaves it as it is when none are.</summary>
        public static void GetLastDwells(uint IPAddress, int[] Dwells)
        {
            lock (s_dwells)
            {
                int[] last;
                if (s_dwells.TryGetValue(IPAddress, out last))
                    System.Array.Copy(last, Dwells, System.Math.Min(last.Length, Dwells.Length));
            }
        }

        public static void SetLastDwells(uint IPAddress, int[] Dwells)
        {
            lock (s_dwells)
            {
                s_dwells[IPAddress] = (int[])Dwells.Clone();
            }
        }

        public static void ClearAll()
        {
            lock (s_dwells)
            {
                s_dwells.Clear();
            }
        }
    }
}

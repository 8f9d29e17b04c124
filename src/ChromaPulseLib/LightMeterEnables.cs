/*
 * Keeps a per-zone on/off grid for the light meter, MaximumArrays by MaximumZones, and copies it
 * between instances. The PSerialization attributes persist the grid under the name "Enables". The
 * indexer reads and writes it directly and throws IndexOutOfRangeException outside the grid.
 * SetFrom copies cell by cell into the existing grid, so the copy constructor first allocates its
 * own grid and then calls SetFrom, which keeps the two instances independent.
 */
using PSerialization;
using Misc.Diagnostics;

namespace ChromaPulseLib
{
    // -----------------------------------------------------------------------------------------------------
    /// <summary>
    /// Which zones the light meter adjusts, 8 arrays by 16 zones, indexed like LightingIntensities
    /// and kept with the sensor's part program like LightingDelays. No zone is enabled at first.
    /// </summary>
    // -----------------------------------------------------------------------------------------------------
    public class LightMeterEnables
    {
        [PSerialization.Attributes.PSerializedAs("Enables")]
        [PSerialization.Attributes.PSerializable]
        private bool[,] m_enables;

        public bool this[int array, int zone]
        {
            get { return m_enables[array, zone]; }
            set { m_enables[array, zone] = value; }
        }

        // ---------------------------------------------------------------------------
        public LightMeterEnables()
        {
            m_enables = new bool[LightingConstants.MaximumArrays, LightingConstants.MaximumZones];
        }

        // ---------------------------------------------------------------------------
        public LightMeterEnables(LightMeterEnables src)
        {
            // A null src is rejected here, before SetFrom would dereference it.
            ArgumentCheck.FailOnNullR(0, src);
            m_enables = new bool[LightingConstants.MaximumArrays, LightingConstants.MaximumZones];
            SetFrom(src);
        }

        // ---------------------------------------------------------------------------
        public void SetFrom(LightMeterEnables rhs)
        {
            // Both grids must be the full MaximumArrays by MaximumZones size, because the loops
            // run to the constants rather than to the arrays' lengths.
            for (int array = 0; array < LightingConstants.MaximumArrays; array++)
                for (int zone = 0; zone < LightingConstants.MaximumZones; zone++)
                    m_enables[array, zone] = rhs.m_enables[array, zone];
        }
    }
}

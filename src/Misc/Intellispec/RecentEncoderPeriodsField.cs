using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Misc.MemorySharing;

namespace Misc.Intellispec
{
    #region RecentEncoderPeriodsField

    /// <summary>
    /// Sequential layout with 8-byte packing fixes the field offsets, which must match the layout
    /// seen by other readers of the shared memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8),
     System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This is a large structure -- used to avoid copying large amounts of data.")]
    public struct RecentEncoderPeriodsField
    {
        // This is structured for two-phase commit with memory-mapped file.
        private volatile int SessionMarker0;

        // There are two banks of encoder periods.
        private Periods Periods0, Periods1;

        // Indicates which 'bank' is the most recent, e.g. a value of '0' indicates that Periods0
        // object is the more recent/complete one.
        private int ActivePeriod;

        // Second phase of commit protocol.
        private volatile int SessionMarker1;


        /// <summary>
        /// Each bank holds up to MAX_PERIODS entries; Count gives how many are in use.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This is a large structure -- used to avoid copying large amounts of data.")]
        public unsafe struct Periods
        {
            /// <summary>
            /// Changing this size changes the struct layout and must match every other process that
            /// maps the same memory.
            /// </summary>
            public const int MAX_PERIODS = 3000;
            
            public Int32 Count;

            /// <summary>
            /// Each tick entry pairs by index with the period entry of the same position.
            /// </summary>
            public fixed long HighResTicks[MAX_PERIODS];

            // Encoder Period time (us) (clock cycles between successive rising edges on encoder count-up input.)
            public fixed ushort EncoderPeriod_us[MAX_PERIODS];
        }

        public int GetActivePeriod()
        {
            return ActivePeriod;
        }

        /// <summary>
        /// Retrieves one of the two period banks, re-reading it if the active bank changed meanwhile.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "?")]
        public Periods GetPeriods(int ndxPeriods)
        {
            // The active bank index is sampled once and checked again after the copy, so a bank
            // switch during the copy causes a second read.
            int ndx = this.ActivePeriod;
            // Copying the struct copies the whole bank, a few tens of kilobytes per call.
            Periods periods = (ndx == ndxPeriods ? this.Periods0 : this.Periods1);  // retrieve (maybe)

            // Only one retry is made; a second switch during the retry is not detected.
            if (ndx != this.ActivePeriod)
            {
                ndx = this.ActivePeriod;
                periods = (ndx == ndxPeriods ? this.Periods0 : this.Periods1);      // try again
            }

            return periods;
        }

        public Periods GetActivePeriods()
        {
            // Passing 0 returns Periods0 while the active index is 0, and Periods1 otherwise.
            return this.GetPeriods(0);
        }

        public Periods GetCompletedPeriods()
        {
            // Passing 1 returns Periods0 only while the active index is 1.
            return this.GetPeriods(1);
        }

    }
    #endregion
}

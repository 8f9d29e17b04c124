using System.Runtime.InteropServices;
using ModelViewLib;
namespace RemoteClassLib
{
    /// <summary>
    /// Has to be marked as public otherwise
    ///  command derivations from base can't use the
    ///  structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AutoLearnDetectPartChange
    {
        /// <summary>
        /// Sequential layout with Pack 1 fixes field order and leaves no padding, so reordering or
        /// adding fields changes the byte image.
        /// </summary>
        public int CheckedParts;            // Number of parts checked after learning
        public int MinFailedCountForPartChange;   // Total rejects on all checked parts to create a new learn
        public int MaxConsecutiveTramps;    // Consecutive tramp parts
    };
}

using System;
using System.Runtime.InteropServices;

namespace SnapshotSampling
{
    /// <summary>
    /// Identifies one inspected part across soft resets: the session ID and the part ID within it.
    /// The high-res ticks ride along (when the part was seen) but are not part of its identity.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FullyUniquePartID : IComparable<FullyUniquePartID>
    {
        public int IntellispecSessionID;
        public uint UniquePartID;
        public long HighResCounterTicks;

        public int CompareTo(FullyUniquePartID other)
        {
            int compare = IntellispecSessionID.CompareTo(other.IntellispecSessionID);
            if (compare != 0) return compare;
            return UniquePartID.CompareTo(other.UniquePartID);
        }

        public static bool operator ==(FullyUniquePartID lhs, FullyUniquePartID rhs)
        {
            return lhs.IntellispecSessionID == rhs.IntellispecSessionID && lhs.UniquePartID == rhs.UniquePartID;
        }

        public static bool operator !=(FullyUniquePartID lhs, FullyUniquePartID rhs) { return !(lhs == rhs); }
        public override bool Equals(object obj) { return obj is FullyUniquePartID && this == (FullyUniquePartID)obj; }
        public override int GetHashCode() { return (IntellispecSessionID << 24) ^ (int)UniquePartID; }
        public override string ToString() { return IntellispecSessionID + "." + UniquePartID; }
    }

    /// <summary>
    /// How much of a sensor's image the real-time process saved for a part (SavedDataBufferInfo.CopyStatus).
    /// </summary>
    public enum DataCopyStatus : int
    {
        INVALID_NOT_TOPP2 = 0,
        Full = 1,
    }
}

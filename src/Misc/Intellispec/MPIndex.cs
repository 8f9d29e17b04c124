using System;

namespace Misc.Intellispec
{
    /// <summary>
    /// A machine part of the lane, by its 0-based index. Machine parts are counted in two orders:
    /// the normal order (as the lane's machine parts are configured) and the Jose order (the order
    /// of the lane configuration's machine part names); MPNormalIndex and MPJoseIndex keep the two
    /// apart in the code, and MPIndex converts between them. A lane numbers its machine parts
    /// alike in both orders.
    /// </summary>
    public struct MPIndex
    {
        /// <summary>The most machine parts a lane has.</summary>
        public const int MaxCount = 4;

        /// <summary>The machine parts of this process's lane (set by its lane configuration).</summary>
        public static int MPCount = MaxCount;

        public readonly int Index;

        public MPIndex(int index) { Index = index; }

        public bool IsValid { get { return (Index >= 0) && (Index < MPCount); } }
        public MPNormalIndex NormalIndex { get { return new MPNormalIndex(Index); } }
        public MPJoseIndex JoseIndex { get { return new MPJoseIndex(Index); } }

        public static explicit operator int(MPIndex index) { return index.Index; }
        public static explicit operator MPIndex(int index) { return new MPIndex(index); }
        public static implicit operator MPIndex(MPJoseIndex index) { return new MPIndex(index.Index); }
        public static implicit operator MPIndex(MPNormalIndex index) { return new MPIndex(index.Index); }

        public static bool operator <(MPIndex lhs, MPIndex rhs) { return lhs.Index < rhs.Index; }
        public static bool operator >(MPIndex lhs, MPIndex rhs) { return lhs.Index > rhs.Index; }

        public override string ToString() { return Index.ToString(); }

        /// <summary>The machine part indices of one lane's configuration.</summary>
        public class Generator
        {
            public readonly int Count;
            /// <summary>The Jose index of the first of the Count machine parts (the SPC data's configured ones).</summary>
            public readonly int Offset0;
            public Generator(int count) { Count = count; }
            public Generator(int count, int offset0) { Count = count; Offset0 = offset0; }
            public MPNormalIndex NormalIndex(int index) { return new MPNormalIndex(index); }
            public MPJoseIndex JoseFirstIndex { get { return new MPJoseIndex(Offset0); } }
            public MPJoseIndex JoseEndIndex { get { return new MPJoseIndex(Offset0 + Count); } }
        }
    }

    /// <summary>A machine part's index in the Jose order (see MPIndex).</summary>
    public struct MPJoseIndex
    {
        public readonly int Index;
        public MPJoseIndex(int index) { Index = index; }

        public static MPJoseIndex FirstIndex { get { return new MPJoseIndex(0); } }
        public static MPJoseIndex EndIndex { get { return new MPJoseIndex(MPIndex.MPCount); } }
        public static MPJoseIndex InvalidIndex { get { return new MPJoseIndex(-1); } }
        // The standard machine parts between which the bolt posts carry the parts.
        public static MPJoseIndex BoltPostInfeed { get { return new MPJoseIndex(GlobalSettings.StandardMachinePartIndices.InfeedIndex); } }
        public static MPJoseIndex BoltPostOutfeed { get { return new MPJoseIndex(GlobalSettings.StandardMachinePartIndices.OutfeedIndex); } }
        public MPJoseIndex JoseIndex { get { return this; } }
        /// <summary>False for InvalidIndex and any index past the machine parts.</summary>
        public bool IsValid { get { return (Index >= 0) && (Index < MPIndex.MPCount); } }
        public MPNormalIndex NormalIndex { get { return new MPNormalIndex(Index); } }

        public static explicit operator int(MPJoseIndex index) { return index.Index; }
        public static explicit operator MPJoseIndex(int index) { return new MPJoseIndex(index); }
        public static MPJoseIndex operator ++(MPJoseIndex index) { return new MPJoseIndex(index.Index + 1); }
        public static bool operator <(MPJoseIndex lhs, MPJoseIndex rhs) { return lhs.Index < rhs.Index; }
        public static bool operator ==(MPJoseIndex lhs, MPJoseIndex rhs) { return lhs.Index == rhs.Index; }
        public static bool operator !=(MPJoseIndex lhs, MPJoseIndex rhs) { return lhs.Index != rhs.Index; }
        public override bool Equals(object obj) { return obj is MPJoseIndex && ((MPJoseIndex)obj).Index == Index; }
        public override int GetHashCode() { return Index; }
        public static bool operator >(MPJoseIndex lhs, MPJoseIndex rhs) { return lhs.Index > rhs.Index; }
        public static bool operator <=(MPJoseIndex lhs, MPJoseIndex rhs) { return lhs.Index <= rhs.Index; }
        public static bool operator >=(MPJoseIndex lhs, MPJoseIndex rhs) { return lhs.Index >= rhs.Index; }

        public override string ToString() { return Index.ToString(); }
    }

    /// <summary>A machine part's index in the normal order (see MPIndex).</summary>
    public struct MPNormalIndex
    {
        public readonly int Index;
        public MPNormalIndex(int index) { Index = index; }

        public static MPNormalIndex FirstIndex { get { return new MPNormalIndex(0); } }
        public static MPNormalIndex EndIndex { get { return new MPNormalIndex(MPIndex.MPCount); } }
        public MPJoseIndex JoseIndex { get { return new MPJoseIndex(Index); } }
        /// <summary>The index as a number (an array's index).</summary>
        public int NormalIndex { get { return Index; } }
        public static MPNormalIndex MP1 { get { return new MPNormalIndex(0); } }

        public static explicit operator int(MPNormalIndex index) { return index.Index; }
        public static bool operator <(MPNormalIndex lhs, int rhs) { return lhs.Index < rhs; }
        public static bool operator >(MPNormalIndex lhs, int rhs) { return lhs.Index > rhs; }
        public static bool operator ==(MPNormalIndex lhs, MPNormalIndex rhs) { return lhs.Index == rhs.Index; }
        public static bool operator !=(MPNormalIndex lhs, MPNormalIndex rhs) { return lhs.Index != rhs.Index; }
        public override bool Equals(object obj) { return obj is MPNormalIndex && ((MPNormalIndex)obj).Index == Index; }
        public override int GetHashCode() { return Index; }
        public static explicit operator MPNormalIndex(int index) { return new MPNormalIndex(index); }
        public static MPNormalIndex operator ++(MPNormalIndex index) { return new MPNormalIndex(index.Index + 1); }
        public static bool operator <(MPNormalIndex lhs, MPNormalIndex rhs) { return lhs.Index < rhs.Index; }
        public static bool operator >(MPNormalIndex lhs, MPNormalIndex rhs) { return lhs.Index > rhs.Index; }

        public override string ToString() { return Index.ToString(); }
    }
}

using System;
using System.Globalization;

namespace Misc.Intellispec
{
    /// <summary>
    /// The part type of a group of parts: an index from 0, or one of two marks: not initialized
    /// (the default value) and undefined part type.
    /// </summary>
    [Serializable]
    public struct GroupPartTypeID : IEquatable<GroupPartTypeID>
    {
        const int NotInitializedIndex = -2;
        const int UndefinedIndex = -1;

        // The index plus 2, so that the default value is NotInitialized.
        readonly int m_indexPlus2;

        GroupPartTypeID(int index) { m_indexPlus2 = index - NotInitializedIndex; }

        public static readonly GroupPartTypeID NotInitialized = new GroupPartTypeID(NotInitializedIndex);
        public static readonly GroupPartTypeID UndefinedPartType = new GroupPartTypeID(UndefinedIndex);

        public static GroupPartTypeID FromIndex(int index)
        {
            if (index < 0) throw new ArgumentOutOfRangeException("index", index, "A part type index is 0 or more");
            return new GroupPartTypeID(index);
        }

        /// <summary>The index (-1: undefined part type, -2: not initialized).</summary>
        public int Index { get { return m_indexPlus2 + NotInitializedIndex; } }

        /// <summary>Reads what ToString wrote: an index or the name of a mark.</summary>
        public static GroupPartTypeID Parse(string s)
        {
            s = (s ?? "").Trim();
            if (s == "NotInitialized") return NotInitialized;
            if (s == "UndefinedPartType") return UndefinedPartType;
            return new GroupPartTypeID(int.Parse(s, CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            if (Index == NotInitializedIndex) return "NotInitialized";
            if (Index == UndefinedIndex) return "UndefinedPartType";
            return Index.ToString(CultureInfo.InvariantCulture);
        }

        public static explicit operator GroupPartTypeID(int index) { return new GroupPartTypeID(index); }
        public static explicit operator int(GroupPartTypeID id) { return id.Index; }

        public bool Equals(GroupPartTypeID other) { return m_indexPlus2 == other.m_indexPlus2; }
        public override bool Equals(object obj) { return obj is GroupPartTypeID && Equals((GroupPartTypeID)obj); }
        public override int GetHashCode() { return m_indexPlus2; }
        public static bool operator ==(GroupPartTypeID a, GroupPartTypeID b) { return a.Equals(b); }
        public static bool operator !=(GroupPartTypeID a, GroupPartTypeID b) { return !a.Equals(b); }
    }
}

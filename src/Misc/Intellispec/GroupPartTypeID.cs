using System;

namespace Misc.Intellispec
{
    /// <summary>
    /// The part type of the walk-by group pictures: the index of a part type in the definitions
    /// file, where 0 is the undefined part type, or NotInitialized before a type is chosen.
    /// </summary>
    [Serializable]
    public struct GroupPartTypeID : IEquatable<GroupPartTypeID>
    {
        public readonly int Index;

        public static readonly GroupPartTypeID NotInitialized = new GroupPartTypeID(-1);
        public static readonly GroupPartTypeID UndefinedPartType = new GroupPartTypeID(0);

        private GroupPartTypeID(int index)
        {
            Index = index;
        }

        public static GroupPartTypeID FromIndex(int index)
        {
            return new GroupPartTypeID(index);
        }

        /// <summary>Reads the form ToString writes.</summary>
        public static GroupPartTypeID Parse(string s)
        {
            return new GroupPartTypeID(int.Parse(s));
        }

        public bool Equals(GroupPartTypeID other) { return Index == other.Index; }
        public override bool Equals(object obj) { return obj is GroupPartTypeID && Equals((GroupPartTypeID)obj); }
        public override int GetHashCode() { return Index; }
        public override string ToString() { return Index.ToString(); }
        public static bool operator ==(GroupPartTypeID a, GroupPartTypeID b) { return a.Index == b.Index; }
        public static bool operator !=(GroupPartTypeID a, GroupPartTypeID b) { return a.Index != b.Index; }
    }
}

/*
 * Wraps an int so thumbnail positions form their own type: turning an int into one needs an
 * explicit cast, while reading one back as an int is implicit. Equality, hashing and ++ all use
 * the wrapped value alone.
 */
using System;


namespace OverviewControlsLib {
    public struct ThumbnailIndex
    {
        public readonly int Index;
        private ThumbnailIndex(int index)
        {
            Index = index;
        }
        
        public static implicit operator int(ThumbnailIndex index)
        {
            return index.Index;
        }

        /// <summary>
        /// With the constructor private, this cast is the only way to build a non-default value.
        /// </summary>
        public static explicit operator ThumbnailIndex(int index)
        {
            return new ThumbnailIndex(index);
        }

        public static bool operator ==(ThumbnailIndex lhs, ThumbnailIndex rhs)
        {
            return lhs.Index == rhs.Index;
        }

        public static bool operator !=(ThumbnailIndex lhs, ThumbnailIndex rhs)
        {
            return !(lhs.Index == rhs.Index);
        }

        public override bool Equals(Object oRhs)
        {
            // A boxed plain int compares unequal here, even with the same number.
            return (oRhs is ThumbnailIndex) && (this == (ThumbnailIndex)oRhs);
        }

        public override int GetHashCode()
        {
            return Index.GetHashCode();
        }

        public static ThumbnailIndex operator ++(ThumbnailIndex index)
        {
            return new ThumbnailIndex(index.Index + 1);
        }
    }

}

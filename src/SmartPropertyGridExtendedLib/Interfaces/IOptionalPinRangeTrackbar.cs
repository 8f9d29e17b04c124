using Misc.GUI;

namespace SmartPropertyGridExtendedLib.Interfaces
    {
    /// <summary>
    /// A range trackbar whose second pin may be hidden. ConstraintMode says whether the limits come
    /// from the hidden pin or from the interval.
    /// </summary>
    public interface IOptionalPinRangeTrackbar
        {
        TrackBarPin PrimaryPin { get; }
        bool IsSecondPinVisible { get; }
        OptionalPinRangeTrackbarConstraintMode ConstraintMode { get; }
        
        /// <summary>
        /// An entity that is constraining the trackbar pins
        /// must call this method directly to cause the other appearance parameters
        /// to be synchronized
        /// </summary>
        void AdjustHiddenPin();
        }

    public enum OptionalPinRangeTrackbarConstraintMode
        {
        ByHiddenPin,
        ByInterval
        }
    }

using System;

namespace Misc.GUI
{
    /// <summary>
    /// Which pins of a trackbar block which (TrackbarPinBarringInfo.SetGlobalBarringMode turns a
    /// mode into each pin's TrackbarPinBarringMode).
    /// </summary>
    [Flags]
    public enum TrackbarBarringMode
    {
        NoBarring = 0,
        InnerBlocksOuter = 1 << 0,
        OuterBlocksInner = 1 << 1,
        LeftBlocksRight = 1 << 2,
        RightBlocksLeft = 1 << 3,
        /// <summary>The inner pins push the outer ones.</summary>
        InnerDominates = InnerBlocksOuter,
        /// <summary>The outer pins push the inner ones.</summary>
        OuterDominates = OuterBlocksInner,
        /// <summary>A maximum pin is stopped by the minimum pin to its left.</summary>
        MaxMayNotBeLessThanMin = LeftBlocksRight,
        /// <summary>A minimum pin is stopped by the maximum pin to its right.</summary>
        MinMayNotBeGreaterThanMax = RightBlocksLeft,
        MinMayNotBeGreaterThanMaxUnlessEqualMax = 1 << 4,
        MinMayNotBeGreaterThanOrEqualMax = 1 << 5,
        CrossesAllowedAnywhere = 1 << 6,
        PassWithinDistanceAllowed = 1 << 7,
        NotPassable = 1 << 8,
        NotAllowForDirectedPinToCrossNonDirectedPin = 1 << 9,
        Inclusive = 1 << 10,
        Lower = 1 << 11,
        Upper = 1 << 12,
    }

    /// <summary>Which neighbours one pin of a trackbar stops.</summary>
    [Flags]
    public enum TrackbarPinBarringMode
    {
        LimitsNone = 0,
        LimitsLeftNeighbor = 1 << 0,
        LimitsRightNeighbor = 1 << 1,
        LimitsBoth = LimitsLeftNeighbor | LimitsRightNeighbor,
        /// <summary>The trackbar has no such pin.</summary>
        NotAvailable = 1 << 7,
    }
}

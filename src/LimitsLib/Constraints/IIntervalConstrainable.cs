using System;
using System.Diagnostics.Contracts;
using Misc.StateManagement;

namespace LimitsLib.Constraints
    {
    /// <summary>
    /// An element that an interval can constrain, whatever its bound type.
    /// </summary>
    interface IIntervalConstrainable
        {
        }

    /// <summary>
    /// Implemented by an element that can be constrained by an interval -
    /// exists in the form: 
    /// [min, min+... max...+, max] for numeric/comparable types or
    /// o1,o2,o3 ... on for enums (stored as long value)
    /// </summary>
    interface IIntervalConstrainable<TBound>
        : IIntervalConstrainable,
          ICanSaveState
        where TBound : IComparable<TBound>
        {
        /// <summary>
        /// Reports how the given bounds overlap this item.
        /// </summary>
        Interval.Overlap GetOverlap(TBound min, TBound max);
        Interval.Overlap GetOverlap(IInterval<TBound> interval);

        /// <summary>
        /// Makes sure that the Interval lies within the constraint,
        /// throws an AssertionFailedException if this is not possible.
        /// Returns true if the values were changed
        /// </summary>
        bool ForceInsideInterval(TBound min, TBound max);
        bool ForceInsideInterval(IInterval<TBound> interval);
        }
    }

using System;

namespace LimitsLib.Constraints
    {
    /// <summary>
    /// Implemented by a class that could have an Interval Constraint
    /// </summary>
    interface IConstrained<TBound>
        where TBound : IComparable<TBound>
        {
        /// <summary>
        /// This should return an independent copy together with its constraint, not a shared
        /// reference.
        /// </summary>
        IConstrained<TBound> fullCopy();
        }
    }

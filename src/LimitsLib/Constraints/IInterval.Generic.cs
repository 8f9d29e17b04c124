using System;
using System.Diagnostics.Contracts;

namespace LimitsLib.Constraints
    {
    /// <summary>
    /// For entites with statically typed interval boundaries - numeric, enum or
    /// structural
    /// </summary>
    interface IInterval<TBound>
        : IInterval,
          IIntervalConstrainable<TBound>
        where TBound : IComparable<TBound>
        {
        /// <summary>
        /// Typed versions of Min_ and Max_.
        /// </summary>
        new TBound _Min { get;set;}
        new TBound _Max { get;set;}
        /// <summary>
        /// This is the typed form of setMinMax_.
        /// </summary>
        void setMinMax(TBound min, TBound max);
        }
    }

/*
 * Declares the typed constraint contract: an interval over TBound that is itself constrained and
 * also keeps a set of constrainable items through paired register and unregister calls.
 */
using System;
using System.Diagnostics.Contracts;
using Misc.StateManagement;

namespace LimitsLib.Constraints
    {
    /// <summary>
    /// Constraint object for statically typed boundaries.
    /// </summary>
    interface IIntervalConstraint<TBound>
        : IIntervalConstraint,
          IInterval<TBound>,
          IIntervalConstrained<TBound>,
          ICanSaveState
        where TBound : IComparable<TBound>
        {
        void register(IIntervalConstrainable<TBound> item);
        void unregister(IIntervalConstrainable<TBound> item);
        }
    }

using LimitsLib.Constraints;
using Misc.StateManagement;

namespace LimitsLib
    {
    /// <summary>
    /// An interval that carries its own constraint and can save its state.
    /// </summary>
    interface IConstrainedInterval
        : IInterval,
          ICanSaveState
        {
        IIntervalConstraint Constraint_ { get; }
        }

    /// <summary>
    /// The typed form: an interval of TBound that is kept inside its typed constraint.
    /// </summary>
    interface IConstrainedInterval<TBound>
        : IConstrainedInterval,
          IInterval<TBound>,
          IIntervalConstrained<TBound>
        where TBound : System.IComparable<TBound>
        {
        }
    }

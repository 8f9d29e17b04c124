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
    }

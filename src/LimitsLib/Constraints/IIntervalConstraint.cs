using System.Diagnostics.Contracts;
using Misc.StateManagement;

namespace LimitsLib.Constraints
    {
    /// <summary>
    /// A runtime bound interval constraint
    /// </summary>
    interface IIntervalConstraint
        : IInterval,
          IIntervalConstrained,
          ICanSaveState
        {
        /// <summary>
        /// Raises the change notification for everything that uses this constraint.
        /// </summary>
        void fireHasChanged();
        }
    }

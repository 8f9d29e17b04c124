using System;
using System.Diagnostics.Contracts;
using Misc.GUI;
using Misc.StateManagement;

namespace LimitsLib.Constraints
    {
    /// <summary>
    /// Implemented by an entity that will have an IntervalXXX constraint attached
    /// </summary>
    interface IIntervalConstrained
        {
        /// <summary>
        /// This may be null. ConstraintHandler treats a null constraint on a ConstraintChanged
        /// sender as an error.
        /// </summary>
        IIntervalConstraint Constraint_ { get;}
        void applyConvertConstraint(IInterval newConstraintInterval);
        /// <summary>
        /// ConstraintHandler subscribes to this event and expects the sender to be the constrained
        /// instance itself.
        /// </summary>
        event EventHandler ConstraintChanged;


        //----------------------------------------------------------
        //In Debug form - some facilities for tracing the instance
        //by it's InstanceID - which is set on construction
        void diagnostics_EventHandlerAdded();

        /// <summary>
        /// Will notify all the tags attached to this instance
        /// that the constraint has changed
        /// </summary>
        void notifyConstraintChanged();
        Type BoundaryType { get; }
        }

    /// <summary>
    /// An entity that is constrained by an interval.
    /// MORE GENERIC THAN INTERVAL ITSELF
    /// </summary>
    interface IIntervalConstrained<TBound>
        : IConstrained<TBound>, 
          IIntervalConstrained,
          IIntervalConstrainable<TBound>,
          IIntervalConstrainable,
          ICanSaveState
        where TBound : IComparable<TBound>
        {
        /// <summary>
        /// This hides the untyped Constraint_ with a typed constraint that can also be set.
        /// </summary>
        new IIntervalConstraint<TBound> Constraint { get;set;}
        IIntervalConstrained<TBound> getCopy(IIntervalConstraint<TBound> copyConstraint);
        }
    }

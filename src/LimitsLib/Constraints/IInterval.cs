using System;
using System.Linq;
using System.Diagnostics.Contracts;
using System.ComponentModel;
using Misc.StateManagement;

namespace LimitsLib.Constraints
    {
    /// <summary>
    /// All interval classes (Closed or Open) must implement this
    /// </summary>
    interface IInterval
        : ICanSaveState
        {
        /// <summary>
        /// Base access to the interval Minimum - so that interval
        /// classes can do runtime binding
        /// </summary>
        object Min_ { get;set;}

        /// <summary>
        /// Base access to the interval Maximum - so that interval
        /// classes can do runtime binding
        /// </summary>
        object Max_ { get;set;}

        /// <summary>
        /// Returns the PropertyDescriptor for the Min (allows changing the min/max bounds 
        /// while still benefitting from the PropertyGrid automatic support for Range Trackbar drawing)
        /// </summary>
        PropertyDescriptor getMinProp();


        /// <summary>
        /// This is the Max counterpart of getMinProp.
        /// </summary>
        PropertyDescriptor getMaxProp();


        /// <summary>
        /// Sets the interval min/max pair as a single operation
        /// </summary>
        void setMinMax_(object min, object max);



        /// <summary>
        /// Min and Max raise separate events.
        /// </summary>
        event EventHandler MinChanged;
        event EventHandler MaxChanged;
        }
    }

using System;
using System.ComponentModel;
using System.Windows.Forms;

using Misc.GUI;
using Misc.StateManagement;
using Misc.TypeManipulation;
using Misc.Attributes;

namespace LimitsLib.Constraints
{
	// DESIGN NOTE: Do not inherit from this type to build validity regions with
	// maximum axis!!!
	// Instead: Inherit from simple tolerance and restrict the Symmetry to SymmetryHard *only*!!!

	/// <summary>
	/// this interface defines an interval-constrained scalar that has both tolerances
	/// and a nominal value
	/// </summary>
    public interface IToleranceIntervalWithNominal : IBasicIntervalConstrained<decimal>, IHasNumericType, IHasTrackbarSupport
    {
        /// <summary>
        /// fired if the nominal scalar value changes from setter
        /// </summary>
        event EventHandler _NominalValueChanged;

		/// <summary>
		/// notification if <c><see cref="_Symmetry"/></c> changes
		/// </summary>
		event EventHandler _SymmetryChanged;

		/// <summary>
		/// notification about <see cref="_LockInnerToOuterTolerance"/> changes
		/// </summary>
		event EventHandler _LockInnerToOuterToleranceChanged;
		
		/// <summary>
		/// current tolerance mode (defines *how* additional tolerance input events modify the interval)
		/// </summary>
		ToleranceSymmetry _Symmetry { get; set; }

		/// <summary>
		/// the symmetry setting can be fixed to prevent changes; if so
		/// constraint-change event can be thrown that allow the properties dependent on
		/// the symmetry to call back on range assignment (yet input-event handling then
		/// has to support a call from this interface even if the given constraint cannot
		/// be maintained due to the frozen priority interval, since no HardConstraintException
		/// may be thrown in such a case according to the class' contract)
		/// </summary>
		bool _FixedSymmetry { get; set; }

		/// <summary>
		/// if inner-to-outer Tolerance locking is enabled then 
		/// input to the inner tolerance
		/// will automatically generate input to the outer tolerance such that the
		/// outer range is an image of the inner range (and vice versa)
		/// so inputting the inner range will instead be understood as the intention to 
		/// input the outer range (so the inner gets directly constrainted by the outer)
		/// </summary>
		bool _LockInnerToOuterTolerance { get; set; }
		

		#region convenience read-only access to constraints
		/// <summary>
		/// the minimum bound of the absolute constraint (on all active tolerance sides)
		/// </summary>
		decimal _ContraintMin { get; }

		/// <summary>
		/// the maximum bound of the absolute constraint (on all active tolerance sides)
		/// </summary>
		decimal _ContraintMax { get; }
		#endregion convenience read-only access to constraints

		// for the following property discussion, min and max are defined as:
		// Min == min(Lower, Upper) , Max = max(Lower, Upper)
		// So IntervalMin is the smallest value possible while keeping the tolerance active


		/// <summary>
		/// the (negative) lower inner tolerance
		/// </summary>
		decimal _InnerTol_Lower { get; set; }
		/// <summary>
		/// the (positive) upper inner tolerance
		/// </summary>
		decimal _InnerTol_Upper { get; set; }

		/// <summary>
		/// the (negative) lower outer tolerance
		/// </summary>
		decimal _OuterTol_Lower { get; set; }
		/// <summary>
		/// the (positive) upper outer tolerance
		/// </summary>
		decimal _OuterTol_Upper { get; set; }

		/// <summary>
		/// the minimal priority range, the minimal value of the outer tolerance
		/// interval derived from nominal value and outer min,max
		/// </summary>
		decimal _OuterMin { get; set; }
		/// <summary>
		/// the maximal priority range, the maximal value of the outer tolerance
		/// interval derived from nominal value and outer min,max
		/// </summary>
		decimal _OuterMax { get; set; }

		/// <summary>
		/// the minimal value of the inner tolerance
		/// interval derived from nominal value and inner min,max
		/// </summary>
		decimal _InnerMin { get; set; }
		/// <summary>
		/// the maximal value of the inner tolerance
		/// interval derived from nominal value and inner min,max
		/// </summary>
		decimal _InnerMax { get; set; }

		/// <summary>
		/// the nominal value of the parameter
		/// - writing to it throws an <c>InvalidOperation</c> exception if the
		///  nominal value pin is pinned
		/// </summary>
		decimal _NominalValue { get; set; }

		/// <summary>
		/// the same as _NominalValue but checks whether the pin is pinned
		/// and resturns a value whether the set call succeeds or not.
		/// </summary>
		bool SetNominal(decimal value);

		/// <summary>
		/// returns whether the pins marking the nominal value are pinned;
		/// this may be because of a fixed nominal constraint; implicit pinning
		/// due to the inability to maintain the implied range has to be handled
		/// by the GUI; implicitly this means that the returned value may be a
		/// function of the constraint, not only of the nominal value (which is subject
		/// to user input); for example: if the customer wants a nominal value that is
		/// "natural" in 
		/// </summary>
		bool _IsNominalPinned { get; }

		/// <summary>
		/// if this is set, no data referring to the lower tolerances
		/// will be transferred (e.g. the model, and all sibling structure
		/// can then be interpreted to assume a value of zero)
		/// </summary>
		[Browsable(false)]
		bool _HideLowerTolerances { get; set; }
		/// <summary>
		/// if this is set, no data referring to the upper tolerances
		/// will be transferred (e.g. the model, and all sibling structure
		/// can then be interpreted to assume a value of zero)
		/// </summary>
		[Browsable(false)]
		bool _HideUpperTolerances { get; set; }
    }

	/// <summary>
	/// This controls how tolerance input changes the interval. Under SymmetricTolerances, the lower
	/// and upper tolerances must keep the same magnitude, so editing one side implies the other.
	/// </summary>
	public enum ToleranceSymmetry
	{
		/// <summary>
		/// Inverval borders (upper and lower) can be dragged independently.
		/// </summary>
		[LocalizedDescription(3066, 1, "@Positive and negative tolerance can vary independently.")]
		[EnumItemDisplayName(3065, 1, "@Independent Tolerances")]
		IndependentTolerances,

		/// <summary>
		/// Interval is symmetric around nominal value.
		/// Uper and lower tolerances are equal
		/// </summary>
		[EnumItemDisplayName(3067, 1, "@Symmetric Tolerances")]
		[LocalizedDescription(3068, 1, "@The tolerances have the same magnitude.")]
		SymmetricTolerances
	}
}

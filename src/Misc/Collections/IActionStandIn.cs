using Misc.Collections;

namespace Misc.Collections {
	#region interface IActionStandIn
	/// <summary>
	/// A stand-in for IAction so that it can be used by MiscLib without creating codependencies.
	/// (acts as an additional interface common to all PossibleAction classes)
	/// </summary>
	public interface IActionStandIn {
		/// <summary>
		/// Shared by the PossibleAction classes so this library does not need IAction.
		/// </summary>
		bool IsAction { get; }
	}
	#endregion
}

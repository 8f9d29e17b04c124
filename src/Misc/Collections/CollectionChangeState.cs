/*
 * Names the kinds of change a collection can report, from single-item edits to a full change.
 */
namespace Misc.Collections {
	#region enum CollectionChangeState
	public enum CollectionChangeState {
		ItemAdded,
		ItemRemoved,
		ItemInserted,
		ItemReplaced,
		Cleared,
		Reordered,
		FullChange
	}
	#endregion
}

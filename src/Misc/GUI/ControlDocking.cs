/*
 * Lists docking positions above, below, beside, or at the top or bottom, each with an alignment
 * edge; Left aliases LeftOfAlignTop.
 */
namespace Misc.GUI {
	#region enum ControlDocking
	public enum ControlDocking {
		AboveAlignLeft,
		AboveAlignRight,
		LeftOfAlignTop,
		LeftOfAlignBottom,
		RightOfAlignTop,
		RightOfAlignBottom,
		BelowAlignLeft,
		BelowAlignRight,
		AtTopAlignLeft,
		AtBottomAlignLeft,
		AtTopAlignRight,
		AtBottomAlignRight,
		// Names the callers use.
		Left = LeftOfAlignTop,
	}
	#endregion
}

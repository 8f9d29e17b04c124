/*
 * Names the four corners of a rectangle: top-left, top-right, bottom-left and bottom-right.
 */
namespace Misc.GUI {
	#region enum Corner
	public enum Corner {
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
	}
	#endregion
}

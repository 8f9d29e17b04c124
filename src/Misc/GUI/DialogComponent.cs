/*
 * Names dialog anchor points: three corners, the center and the horizontal center.
 */
namespace Misc.GUI {
	#region enum DialogComponent
	public enum DialogComponent {
		TopLeftCorner,
		TopRightCorner,
		BottomRightCorner,
		Center,
		HorizontalCenter,
	}
	#endregion
}

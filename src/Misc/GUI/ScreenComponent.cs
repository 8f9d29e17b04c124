/*
 * Names screen placement points: the center, two right corners, an explicit point and the
 * horizontal center.
 */
namespace Misc.GUI {
	#region enum ScreenComponent
	public enum ScreenComponent {
		Center,
		TopRightCorner,
		BottomRightCorner,
		ExplicitScreenPoint,
		HorizontalCenter,
	}
	#endregion
}

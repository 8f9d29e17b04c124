namespace Misc.GUI {
	#region enum TrackbarFenceColoring
	/// <summary>
	/// How the fences between trackbar pins are colored.
	/// </summary>
	public enum TrackbarFenceColoring {
		Mono,
		Normal,
		Reversed,
		LeftToRight,
		RightToLeft,
		Symmetrical = Normal, SymmetricalReversed = Reversed, LinearLeftToRight = LeftToRight, LinearRightToLeft = RightToLeft, NORMAL = Normal
	}
	#endregion
}

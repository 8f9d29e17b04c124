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
		Symmetrical = Normal, SymmetricalReversed = Reversed, LinearLeftToRight = LeftToRight, LinearRightToLeft = RightToLeft, NORMAL = Normal,
		// The limits' names, by where the good values lie (Normal: inside, Reversed: outside,
		// LeftToRight: below, RightToLeft: above)
		InareaIsGood = Normal, OutsideIsGood = Reversed, Below = LeftToRight, Above = RightToLeft,
		InsideRed_OutsideBlack = Normal, InsideBlack_OutsideRed = Reversed,
		MinWarningMaxError = LeftToRight, MinGoodMaxError = LeftToRight, MinErrorMaxWarning = RightToLeft, MinErrorMaxGood = RightToLeft, LowerBad = RightToLeft
	}
	#endregion
}

namespace Misc.GUI {
	#region enum TrackBarPin
	/// <summary>
	/// LeftOuter starts at 1 so that TrackbarPins can shift by value - 1. _undefined equals 0, and
	/// None equals -1.
	/// </summary>
	public enum TrackBarPin {
		/// <summary>
		/// Used as an unknown non-pin for DecimalRange trackbar support
		/// </summary>
		_undefined,
		None = -1,
		LeftOuter = 1,
		LeftInner,
		Middle,
		RightInner,
		RightOuter
	}
	#endregion

	#region enum TrackbarPins
	/// <summary>
	/// Distinct values from TrackBarPin, so that flags only needs to be 5 bit flags.
	/// </summary>
	public enum TrackbarPins {
		None = 0,
		// The pin sets of a trackbar with one to five pins
		Single = Middle, DoubleL_R = LeftOuter | RightOuter, TripleL_M_R = DoubleL_R | Middle,
		QuadrupleL_ML_MR_R = DoubleL_R | LeftInner | RightInner, QuintupleL_ML_M_MR_R = QuadrupleL_ML_MR_R | Middle,
		LeftOuter = 1 << ((int)TrackBarPin.LeftOuter - 1),
		LeftInner = 1 << ((int)TrackBarPin.LeftInner - 1),
		Middle = 1 << ((int)TrackBarPin.Middle - 1),
		RightInner = 1 << ((int)TrackBarPin.RightInner - 1),
		RightOuter = 1 << ((int)TrackBarPin.RightOuter - 1),
		Outer = LeftOuter | RightOuter,
		Inner = LeftInner | RightInner,
		All = LeftOuter | LeftInner | Middle | RightInner | RightOuter
	}
	#endregion
}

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
		RightOuter,
		// The names the trackbars and limits call the same pins by
		Invalid = _undefined, __INVALID_PIN__ = _undefined, lowerLimit = _undefined,
		__ALL__NONE__INVALID__ON_SELECTION__ = None,
		PinLower = LeftOuter, enLeftOuterPin = LeftOuter, lowerOuter = LeftOuter, OuterMin = LeftOuter, Left = LeftOuter, __LEFT__PIN__ = LeftOuter,
		PinInnerLower = LeftInner, enLeftInnerPin = LeftInner, lowerInner = LeftInner, InnerMin = LeftInner,
		PinCenter = Middle, enMiddlePin = Middle, center = Middle, CENTER = Middle, Nominal = Middle, __OPTIMUM__PIN__ = Middle,
		PinInnerUpper = RightInner, enRightInnerPin = RightInner, upperInner = RightInner, InnerMax = RightInner,
		PinUpper = RightOuter, enRightOuterPin = RightOuter, upperOuter = RightOuter, OuterMax = RightOuter, Right = RightOuter, __RIGHT__PIN__ = RightOuter,
		// Pins an interval names without holding them
		__MAX__PIN__, __REVERSE__OPTIMUM__PIN__, __RANGE_ONLY__,
		// The trackbar's ends beyond its outer pins (they carry no value)
		PinLowerOuter, PinUpperOuter,
		// The limits' names: their min and max are the outer pins; the values they hold apart from the pins
		Value = PinUpperOuter + 1, TargetValue, TransformedMinLimit, TransformedMaxLimit,
		NoPin = None, AppsMin = LeftOuter, AppsMax = RightOuter
	}
	#endregion

	#region enum TrackbarPins
	/// <summary>
	/// Distinct values from TrackBarPin, so that flags only needs to be 5 bit flags.
	/// </summary>
	public enum TrackbarPins {
		None = 0, Nill = None,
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
		All = LeftOuter | LeftInner | Middle | RightInner | RightOuter,
		// The names the trackbars and limits call the same pins by
		PinLower = LeftOuter, OuterMin = LeftOuter, PIN__LEFT = LeftOuter,
		PinInnerLower = LeftInner, InnerMin = LeftInner,
		PinCenter = Middle, PIN__OPTIMUM = Middle, Move = Middle,
		PinInnerUpper = RightInner, InnerMax = RightInner,
		PinUpper = RightOuter, OuterMax = RightOuter, PIN__RIGHT = RightOuter,
		// The limits' pin sets: min and max are the outer pins, a value the left one
		NoEffect = None, Min = LeftOuter, Max = RightOuter, PinsForMinMax = DoubleL_R,
		ValuePin = LeftOuter, MaxPin = RightOuter,
		MinNotAllowedToAfflictMax = LeftOuter, MaxNotAllowedToAfflictMin = RightOuter,
		MinImprintedOntoNeighborWhenPushed = LeftOuter, MaxImprintedOntoNeighborWhenPushed = RightOuter,
		InnerOuterInnerOuterPrioCenterLeftRight = QuadrupleL_ML_MR_R, InnerOuterOuterInnerPrioCenterLeftRight = QuadrupleL_ML_MR_R,
		NominalInnerOuterPrioCenterLeftRight = All, HighPins = RightInner | RightOuter
	}
	#endregion
}

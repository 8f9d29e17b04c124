namespace Misc.GUI {
	#region enum BasicNumberStyle
	/// <summary>
	/// Tells a validator which kinds of numbers to accept.
	/// </summary>
	public enum BasicNumberStyle {
		UnsignedInteger,
		SignedInteger,
		FloatingPoint,
		UnsignedFloatingPoint,
		/// <summary>
		/// Ranges are how Long "%A - %B" and YLow, YHigh of PointX works
		/// </summary>
		UnsignedIntegerRange,
		INTEGER = UnsignedInteger,  // name 051 uses
		// Names the callers use.
		Integer = UnsignedInteger, Decimal = UnsignedFloatingPoint, Plain = UnsignedInteger, Normal = UnsignedInteger, Basic = UnsignedInteger, Default = UnsignedInteger, FixedPoint = UnsignedFloatingPoint, General = FloatingPoint, OnlyInt = UnsignedInteger, ScientificNotation = FloatingPoint, Signed = SignedInteger, SignedHexInt = SignedInteger, WHOLE_NUMBERS = UnsignedInteger, COMMA_SEPARATED_WHOLE_NUMBERS = UnsignedInteger, Int = SignedInteger, Float = FloatingPoint, FormatWholeNumberString = UnsignedInteger, FormatZeroOrUnsignedIntegerString = UnsignedInteger,
	}
	#endregion
}

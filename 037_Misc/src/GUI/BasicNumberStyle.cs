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
	}
	#endregion
}

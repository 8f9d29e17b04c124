namespace Misc.GUI {
	#region enum TrackbarValueStringMode
	/// <summary>
	/// Controls whether the value text marks pins with &gt; and &lt;.
	/// </summary>
	public enum TrackbarValueStringMode {
		Normal,
		/// <summary>The same as 'Normal' but the selected pin gets decorated with "&gt;" and "&lt;"</summary>
		NormalAndMarkSelected,
		/// <summary>The same as 'Normal' but all displayed pins always get decorated with "&gt;" and "&lt;"</summary>
		AllDisplayedPins,
		/// <summary>The same as 'AllDisplayedPins' but the selected pin gets "&gt;&gt;" and "&lt;&lt;"</summary>
		AllDisplayedPinsAndMarkSelected,
		VB = NormalAndMarkSelected, PinValues = NormalAndMarkSelected,
	}
	#endregion
}

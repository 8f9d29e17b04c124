namespace Misc.Intellispec {
	/// <summary>
	/// A part's or an image's result as the lane's real-time process stores it, one byte per record.
	/// Good and Warning are the short names of INSPECTION_GOOD and WARNING_RECOVERED.
	/// </summary>
	public enum InspectionResult2 : byte {
		INSPECTION_GOOD = 0,
		INSPECTION_NO_GOOD = 1,
		WARNING_RECOVERED = 2,
		Good = INSPECTION_GOOD,
		Warning = WARNING_RECOVERED
	}
}

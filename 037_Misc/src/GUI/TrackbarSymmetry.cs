namespace Misc.GUI {
	#region enum TrackbarSymmetry
	/// <summary>
	/// How the pins move relative to the center.
	/// </summary>
	public enum TrackbarSymmetry {
		PinsMoveSymmetricallyAroundCenter,
		PinsMoveNonSymmetricallyAroundCenter,
		PinsMoveOnOneSideOfCenter,
		NotSupported
	}
	#endregion
}

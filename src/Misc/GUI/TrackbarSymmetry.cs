/*
 * Lists how trackbar pins move around the center: symmetrically, asymmetrically, on one side, or
 * not at all; the other names are aliases of these four values.
 */
namespace Misc.GUI {
	#region enum TrackbarSymmetry
	public enum TrackbarSymmetry {
		PinsMoveSymmetricallyAroundCenter,
		PinsMoveNonSymmetricallyAroundCenter,
		PinsMoveOnOneSideOfCenter,
		NotSupported,
		Symmetric = PinsMoveSymmetricallyAroundCenter, DISABLE__ASYMMETRIC_RESPONSE_MODE = PinsMoveSymmetricallyAroundCenter,
		Asymmetric = PinsMoveNonSymmetricallyAroundCenter, NoSymmetry = PinsMoveNonSymmetricallyAroundCenter,
		ENABLE__ASYMMETRIC_RESPONSE_MODE__ON__PIN_COLLISION = PinsMoveNonSymmetricallyAroundCenter,
		/// <summary>The user may switch symmetry on.</summary>
		SYMMETRIC = Symmetric, ASYMMETRIC = Asymmetric,
		MaxCanPushMin = Asymmetric,
		/// <summary>
		/// User is 4, one past NotSupported, so it matches none of the four modes.
		/// </summary>
		User = NotSupported + 1
	}
	#endregion
}

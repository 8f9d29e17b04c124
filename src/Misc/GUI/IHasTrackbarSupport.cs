/*
 * Lets a trackbar read and set a decimal value for each pin, ask a pin's direct-entry range and
 * the overall constraint limits, and learn which pins exist or are shown, how pins react when a
 * neighbor pushes them, and the symmetry, coloring, barring and rounding in use.
 */
using Misc.Math;

namespace Misc.GUI {
	#region interface IHasTrackbarSupport
	public interface IHasTrackbarSupport {
		decimal GetValue(TrackBarPin pin);
		void SetValue(TrackBarPin pin, decimal val);
		void GetDirectEntryRange(TrackBarPin pin, out decimal min, out decimal max);
		decimal GetTrackbarConstraintMin();
		decimal GetTrackbarConstraintMax();
		TrackbarPins _InternalPins { get; }
		TrackbarPins _DisplayedPins { get; }
		void NotifySelectedPin(TrackBarPin pin);
		TrackbarValueStringMode _ValueStringMode { get; set; }
		TrackbarPins _PinsImprintedWhenPushedByNeighbor { get; set; }
		TrackbarPins _PinsKeepingDistanceWhenPushedByLeftNeighbor { get; set; }
		TrackbarPins _PinsKeepingDistanceWhenPushedByRightNeighbor { get; set; }
		TrackbarSymmetry _PinMovementSymmetry { get; }
		TrackbarFenceColoring _FenceColoring { get; set; }
		TrackbarPinBarringInfo _BarringInfo { get; }
		RoundingInfo _Rounding { get; }
	}
	#endregion
}

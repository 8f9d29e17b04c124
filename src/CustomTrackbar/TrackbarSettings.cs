/*
 * Holds a trackbar's pin values and display options, and checks that the set pins run in ascending
 * order and, if asked, mirror each other around zero. SetPinValue and NullifyPinValue write or
 * clear one pin. Verify gives each unset pin the value of the next set pin above it, then reports
 * the first broken rule as a code from 1 to 12, or 0 when all hold. Check turns a non-zero code
 * into an exception.
 */
using System;
using System.Collections.Generic;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Text;

namespace CustomTrackbar {

	public class TrackbarSettings {
		//Visible/Controlable pins

		public decimal? _LowerLimit;
		/// <summary>
		/// A null limit leaves that side open, and Verify uses Decimal.MinValue or Decimal.MaxValue
		/// in its place.
		/// </summary>
		public decimal? _UpperLimit;

		/// <summary>
		/// A null pin value marks the pin as unused, so it can never break the ordering rules in
		/// Verify.
		/// </summary>
		public decimal? _LowerOuterValue;
		public decimal? _UpperOuterValue;

		public decimal? _LowerInnerValue;
		public decimal? _UpperInnerValue;

		public decimal? _CenterValue;

		public bool? _DisplayCenter;

		/// <summary>
		/// Null counts as false in Verify, which turns the symmetry rules off.
		/// </summary>
		public bool? _UseSymmetry;
		
		public TrackBarPin? _SelectedPin;

		public System.Type _ExternalType;

		public INumberFormatter _Formatter;

		public TrackbarPins? _PinsKeepingDistanceWhenPushedByLeftNeighbor;

		public TrackbarPins? _PinsKeepingDistanceWhenPushedByRightNeighbor;

		public IHasTrackbarSupport _TrackbarValuesProvider;

		public bool? _UsePinSet;

		public List<CColoredTrackBar.BarColor> _FenceColors;

		public TrackbarPinBarringInfo _BarringInfo;

		/// <summary>
		/// Only the five movable pins can be written. lowerLimit raises ArgumentException and any
		/// other unlisted pin raises IllegalDefaultCase, so limits are set through the fields
		/// directly.
		/// </summary>
		public void SetPinValue(TrackBarPin pin, decimal val) {
			switch(pin) {
				case TrackBarPin.lowerLimit:
					throw new System.ArgumentException(string.Format("Cannot set value on pin {0}", pin));
				case TrackBarPin.lowerOuter:
					_LowerOuterValue = val;
					break;
				case TrackBarPin.lowerInner:
					_LowerInnerValue = val;
					break;
				case TrackBarPin.center:
					_CenterValue = val;
					break;
				case TrackBarPin.upperInner:
					_UpperInnerValue = val;
					break;
				case TrackBarPin.upperOuter:
					_UpperOuterValue = val;
					break;
				default:
					throw new IllegalDefaultCase(pin);
			}
		}

		/// <summary>
		/// Accepts and rejects the same pins as SetPinValue.
		/// </summary>
		public void NullifyPinValue(TrackBarPin pin) {
			switch (pin) {
				case TrackBarPin.lowerLimit:
					throw new System.ArgumentException(string.Format("Cannot set nullue on pin {0}", pin));
				case TrackBarPin.lowerOuter:
					_LowerOuterValue = null;
					break;
				case TrackBarPin.lowerInner:
					_LowerInnerValue = null;
					break;
				case TrackBarPin.center:
					_CenterValue = null;
					break;
				case TrackBarPin.upperInner:
					_UpperInnerValue = null;
					break;
				case TrackBarPin.upperOuter:
					_UpperOuterValue = null;
					break;
				default:
					throw new IllegalDefaultCase(pin);
			}
		}


		/// <summary>
		/// Walks upward from the given pin through lowerInner, center, upperInner, upperOuter and
		/// the upper limit, and returns the first value that is set. For example, with lowerOuter
		/// null and lowerInner 3, lowerOuter yields 3. If nothing is set, or the pin is not one of
		/// the five cases, it returns Decimal.MaxValue.
		/// </summary>
		private decimal FirstNonNullThisAndAfter(TrackBarPin pin) {
			switch(pin) {
				case TrackBarPin.lowerOuter:
					if(_LowerOuterValue.HasValue)	return _LowerOuterValue.Value;
					if(_LowerInnerValue.HasValue)	return _LowerInnerValue.Value;
					if(_CenterValue.HasValue)		return _CenterValue.Value;
					if(_UpperInnerValue.HasValue)	return _UpperInnerValue.Value;
					if(_UpperOuterValue.HasValue)	return _UpperOuterValue.Value;
					if(_UpperLimit.HasValue)		return _UpperLimit.Value;
					break;
				case TrackBarPin.lowerInner:
					if(_LowerInnerValue.HasValue)	return _LowerInnerValue.Value;
					if(_CenterValue.HasValue)		return _CenterValue.Value;
					if(_UpperInnerValue.HasValue)	return _UpperInnerValue.Value;
					if(_UpperOuterValue.HasValue)	return _UpperOuterValue.Value;
					if(_UpperLimit.HasValue)		return _UpperLimit.Value;
					break;
				case TrackBarPin.center:
					if(_CenterValue.HasValue)		return _CenterValue.Value;
					if(_UpperInnerValue.HasValue)	return _UpperInnerValue.Value;
					if(_UpperOuterValue.HasValue)	return _UpperOuterValue.Value;
					if(_UpperLimit.HasValue)		return _UpperLimit.Value;
					break;
				case TrackBarPin.upperInner:
					if(_UpperInnerValue.HasValue)	return _UpperInnerValue.Value;
					if(_UpperOuterValue.HasValue)	return _UpperOuterValue.Value;
					if(_UpperLimit.HasValue)		return _UpperLimit.Value;
					break;
				case TrackBarPin.upperOuter:
					if(_UpperOuterValue.HasValue)	return _UpperOuterValue.Value;
					if(_UpperLimit.HasValue)		return _UpperLimit.Value;
					break;
			}
			return Decimal.MaxValue;
		}


		/// <summary>
		/// Throws PostConditionFailed with the Verify code when a rule fails.
		/// </summary>
		public void Check() {
			int check_index = Verify();
			if(check_index > 0) //invalid
				throw new PostConditionFailed("Verfication failed for index {0}", check_index);
		}


		/// <summary>
		/// Returns 0 if pin values are valid, and index number in list if not.
		/// </summary>
		public int Verify() { 
			decimal lowerLimit = Decimal.MinValue;
			decimal upperLimit = Decimal.MaxValue;
			
			if(_LowerLimit.HasValue) lowerLimit = _LowerLimit.Value;
			if(_UpperLimit.HasValue) upperLimit = _UpperLimit.Value;

			decimal lowerOuter = FirstNonNullThisAndAfter(TrackBarPin.lowerOuter);
			decimal upperOuter = FirstNonNullThisAndAfter(TrackBarPin.upperOuter);
			decimal lowerInner = FirstNonNullThisAndAfter(TrackBarPin.lowerInner);
			decimal upperInner = FirstNonNullThisAndAfter(TrackBarPin.upperInner);
			decimal center     = FirstNonNullThisAndAfter(TrackBarPin.center);

			bool useSymmetry = _UseSymmetry.HasValue ? _UseSymmetry.Value : false;

			//value sequence
			if(lowerOuter < lowerLimit) return 1;
			// Checks return at the first failure, so codes 1 to 6 name the first out-of-order
			// neighbour pair, counted from the lower limit upward.
			if(lowerInner < lowerOuter) return 2;
			if(center     < lowerInner) return 3;
			if(upperInner < center    ) return 4;
			if(upperOuter < upperInner) return 5;
			if(upperLimit < upperOuter) return 6;

			//symmetry constraints
			if (useSymmetry) { 
				// Codes 7 to 10 require each outer and each inner pair to be both set or both
				// unset. These checks read the raw fields, not the filled-in values.
				if (_UpperOuterValue.HasValue && !_LowerOuterValue.HasValue) return 7;
				if (!_UpperOuterValue.HasValue && _LowerOuterValue.HasValue) return 8;
				if (_UpperInnerValue.HasValue && !_LowerInnerValue.HasValue) return 9;
				if (!_UpperInnerValue.HasValue && _LowerInnerValue.HasValue) return 10;
				if (_UpperOuterValue.HasValue) {
					// The upper pin must equal the negated lower pin once both are formatted with
					// five to six decimals, so differences past the sixth decimal are ignored. For
					// 2.5 and -2.5, both sides read 2.50000.
					var s1 = string.Format("{0:#0.00000#}", upperOuter);
					var s2 = string.Format("{0:#0.00000#}", -lowerOuter);
					if (s1 != s2) return 11;
				}
				if (_UpperInnerValue.HasValue) {
					var s1 = string.Format("{0:#0.00000#}", upperInner);
					var s2 = string.Format("{0:#0.00000#}", -lowerInner);
					if (s1 != s2) return 12;
				}
			}

			return 0;
		}
	}
}

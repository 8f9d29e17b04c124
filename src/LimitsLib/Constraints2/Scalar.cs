using System;
using System.Collections.Generic;
using System.ComponentModel;

using Misc.GUI;
using Misc.Reflection;
using Misc.StateManagement;
using Misc.TypeManipulation;
using Misc.Attributes;

namespace LimitsLib.Constraints2
{
	/// <summary>
	/// this class provides a scalar with (optional) projection
	/// support. The supported projectors are those that derive
	/// from the <see cref="Projector"/> base class, which may
	/// also be given as base class of a new user-defined projector
	/// to have it automatically supported.
	/// </summary>

	public class Scalar : Projectable, IHasTrackbarSupport
	{
		// -- state ---------

		decimal m_value;
		// trackbar color
		TrackbarFenceColoring m_fenceColoring;
		// trackbar-pin behavior update
		TrackbarPins m_pinsImprintedWhenPushedByNeighbor;
		TrackbarPins m_pinsKeepingDistanceWhenPushedByRightNeighbor;
		TrackbarPins m_pinsKeepingDistanceWhenPushedByLeftNeighbor;
		TrackbarPinBarringInfo m_trackbarBarringInfo = new TrackbarPinBarringInfo(
			  TrackbarBarringMode.CrossesAllowedAnywhere
			| TrackbarBarringMode.PassWithinDistanceAllowed
			);

		
		// -- end state -----

		// serialization property with no display name
		[Browsable(false), PSerialization.Attributes.PSerializable, PSerialization.Attributes.PSerializedAs("Value")]
		public decimal _Value { get { return m_value; }
			set
			{
				// The raw value is stored before SetValue runs, so SetValue receives the projected
				// value as computed from the new raw value.
				m_value = value;
				// Index 0 is the only slot, because the base was constructed with a count of 1.
				SetValue(0, value, GetProjectedScalarValue());
			}
		}

		/// <summary>
		/// The raw value starts at zero.
		/// </summary>
		public Scalar(Type numericType) : this(numericType, 0)
		{
		}

		public Scalar(Type numericType, decimal val)
			: base(numericType, 1)
		{
			// check valid type
			bool dummy1, dummy2;
			// This call is made only to validate the numeric type. Both out flags are discarded,
			// so any rejection has to surface as an exception from SetScalar.
			SetScalar(0, this, out dummy1, out dummy2);
			
			// The field is assigned directly rather than through _Value, so no SetValue call
			// happens while the object is still being constructed.
			m_value = val;
			InitEventHandlers();
		}

		public Scalar(Scalar src) : base(src)
		{
			// Only the raw value is copied here. Projector copying is left to the base class or to
			// subclasses such as IntervalProjectedScalar.
			m_value = src._Value;
			InitEventHandlers();
		}

		// -- support for constraints --

		public static decimal MinScalarValue(Type numericType)
		{
			// from double and float the minimum is emitted as 
			// decimal (no exact representation will be lost then)
			bool useDecFromFloatingPt = (numericType == typeof(double) || numericType == typeof(float));
			// For double and float the limits of decimal are used, because Convert.ToDecimal would
			// overflow on the double or float extremes.
			Type underlyingType = useDecFromFloatingPt ? typeof(decimal) : numericType;
			return Convert.ToDecimal(Misc.Math.NumberType.getMin(underlyingType));
		}
		public static decimal MaxScalarValue(Type numericType)
		{
			// from double and float the maximum is emitted as 
			// decimal (no exact representation will be lost then)
			bool useDecFromFloatingPt = (numericType == typeof(double) || numericType == typeof(float));
			// Same substitution as in MinScalarValue, so the result always fits in a decimal.
			Type underlyingType = useDecFromFloatingPt ? typeof(decimal) : numericType;
			return Convert.ToDecimal(Misc.Math.NumberType.getMax(underlyingType));
		}
		
		/// <summary>
		/// The new scalar holds the lowest value the numeric type can represent, using the decimal
		/// limits for floating-point types.
		/// </summary>
		public static Scalar NewMinScalar(Type numericType)
		{
			return new Scalar(numericType, MinScalarValue(numericType));
		}
		public static Scalar NewMaxScalar(Type numericType)
		{
			return new Scalar(numericType, MaxScalarValue(numericType));
		}

		protected override void GetProjectedScalarValues(decimal[] values)
		{
			// A Scalar has a single slot, so only values[0] is written and the array must have at
			// least one element.
			values[0] = GetProjectedScalarValue();
		}

		public decimal GetProjectedScalarValue()
		{
			// With a projector, the projector maps the raw value and the result is then rounded.
			// Without one, only the rounding is applied to the raw value.
			decimal val = _Projector != null
					? _Projector.GetProjectedValue((decimal)this)
					: _Value;
			// round
			return _Rounding.Round(val);
		}

		/// <summary>
		/// Short for <c>GetProjectedScalarValue()</c>.
		/// Not serializable since readable already via <c>_Value</c>.
		/// </summary>
		[Browsable(false)]
		public decimal _PValue
		{
			get
			{
				return GetProjectedScalarValue();
			}
		}


		// -- end support for constraints --

		// -- support for UndoSupport --

		protected override string UndoSupport_WriteValue()
		{
			// This uses the current culture's format. UndoSupport_TryParseValueAndRestore parses
			// with decimal.TryParse, which also uses the current culture, so the two match only
			// while the culture stays the same.
			return _Value.ToString();
		}

		protected override bool UndoSupport_TryParseValueAndRestore(
			string s, int ndxStart, int ndxEnd)
		{
			decimal val;
			// If ndxEnd is before ndxStart, the length is clamped to 0, so the empty substring
			// fails to parse and false is returned instead of an exception being thrown.
			if (!decimal.TryParse(s.Substring(ndxStart, Math.Max(0, ndxEnd - ndxStart)), out val))
				return false;
			// This goes through the _Value setter, so SetValue runs just as it would for a normal
			// edit.
			_Value = val;
			return true;
		}

		// -- end support for UndoSupport --

		// -- utility --

		// note: uses only the raw value WITHOUT projector applied
		public override bool Equals(object obj)
		{
			// Any object that is not a Scalar, including null, compares unequal.
			Scalar other = obj as Scalar;
			if (ReferenceEquals(other, null))
				return false;
			return this._Value == other._Value;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// This exposes the raw, unprojected value. GetProjectedScalarValue uses this conversion as
		/// the projector's input.
		/// </summary>
		public static implicit operator decimal(Scalar from)
		{
			return from._Value;
		}
		
		protected override void AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
		{
			base.AddSignature(level, sigBuild);
			// The value goes one level below the base elements, so it is nested under the base
			// signature.
			sigBuild.addElement(level+1, "_Value", _Value);
		}

		// -- end utiliy --

		/// <summary>
		/// sidechannel to <c>SaveState</c> for telling decendants that they don't need
		/// to provide the scalar (value stored in this class) or its properties
		/// </summary>
		[Browsable(false)]
		public bool _InsideSavingScalar { get; private set; }

		protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
		{
			// The flag stays set only during this call, so descendants that check it skip saving
			// their scalar parts. If GetSavedState_AllButScalars throws, the flag stays true.
			_InsideSavingScalar = true;
			List<SavedState> childStates = GetSavedState_AllButScalars(mode);
			_InsideSavingScalar = false;

			SavedState<decimal> scalarState = new SavedState<decimal>(_Value, null, null, mode);
			// The scalar state is always appended last. RestoreState reads it at the index
			// immediately after the non-scalar children, so the order must not change.
			childStates.Add(scalarState);
			SavedState<Scalar> state = new SavedState<Scalar>(null, null, childStates, mode);
			
			ReportSave(state, "Scalar", baseCallLevel);
			return state;
		}

		protected override void RestoreState(SavedState state, int baseCallLevel)
		{
			// The cast throws InvalidCastException if the state was not produced by
			// Scalar.SaveState.
			SavedState<Scalar> typedState = (SavedState<Scalar>)state;
			ReportRestore(typedState, "Scalar", baseCallLevel);

			List<SavedState> childStates = typedState._ChildStates;
			int childIndex = 0;

			// The children are consumed in the same order SaveState wrote them, and childIndex is
			// advanced past them.
			RestoreStates_AllButScalars(childStates, ref childIndex);

			SavedState<decimal> scalarState = (SavedState<decimal>)childStates[childIndex++];
			// The field is assigned directly, so no SetValue call happens during restore, unlike
			// the _Value setter.
			m_value = scalarState._InstanceState;
		}

		/// <summary>
		/// this method will use the value "as is" in the appropriate string
		/// representation (see <c>_NumberFormatter</c>), but
		/// replace out-of-bounds values by symbolic constants: <c>decimal.MinValue</c>
		/// and <c>decimal.MaxValue</c> as "MIN_DEC" and "MAX_DEC", respectively
		/// </summary>
		public override string ToString()
		{
			// The projected and rounded value is displayed, not the raw value.
			decimal val = GetProjectedScalarValue();
			// The decimal extremes are the values produced by MinScalarValue and MaxScalarValue
			// for double, float and decimal, so they are shown as symbols rather than as digit
			// strings.
			if (val == decimal.MaxValue)
				return "MAX_DEC";
			if (val == decimal.MinValue)
				return "MIN_DEC";
			// regular formatting
			return _NumberFormatter.FormatDisplayString(val, _NumericType, _Rounding);
		}

		// -- support for trackbar gui for constraints - IHasTrackbarSupport --

		/// <summary>
		/// hook - may be overriden for indirect access via some other source
		/// (such as a base-class of <c>this</c>)
		/// </summary>
		protected virtual decimal TrackbarGetValue(TrackBarPin pin)
		{
			// Pins outside _TrackbarInternalPins are rejected. By default only Move is accepted.
			if (!TrackbarHelper.PinContainedInSet(pin, _TrackbarInternalPins))
				throw new InvalidOperationException(
						String.Format("The pin {0} is not part of the pin-set of the trackbar of this instance.",
							pin)
					);
			
			// The trackbar always sees the projected value, while TrackbarSetValue writes the raw
			// value.
			return GetProjectedScalarValue();
		}
		/// <summary>
		/// hook - may be overriden for indirect access via some other source
		/// (such as a base-class of <c>this</c>)
		/// </summary>
		protected virtual void TrackbarSetValue(TrackBarPin pin, decimal val)
		{
			if (!TrackbarHelper.PinContainedInSet(pin, _TrackbarInternalPins))
				throw new InvalidOperationException(
						String.Format("The pin {0} is not part of the pin-set of the trackbar of this instance.",
							pin)
					);
			// The value is written raw, through the _Value setter, with no inverse projection.
			_Value = val;
		}
		/// <summary><c>GetDirectEntryRange</c> will retrieve the result of this call
		/// unless a projector is attached, in which case it is the fallback value</summary>
		protected virtual decimal TrackbarGetConstraintMin()
		{
			// Without a projector, the limit of the numeric type applies.
			if (_Projector == null)
				return _MinScalarValue;
			// Only IntervalProjector can report an image range. Any other projector type causes a
			// NotSupportedException.
			IntervalProjector intervalProj = _Projector as IntervalProjector;
			if (intervalProj != null)
				return intervalProj.GetImageRangeMin();
			throw new NotSupportedException(
					string.Format("The projector type {0} does not support getting the image range",
						Misc.Reflection.Reflection.Name.get(_Projector.GetType())));
		}

		/// <summary>see <c>TrackbarGetConstraintMin</c></summary>
		protected virtual decimal TrackbarGetConstraintMax()
		{
			if (_Projector == null)
				return _MaxScalarValue;
			IntervalProjector intervalProj = _Projector as IntervalProjector;
			if (intervalProj != null)
				return intervalProj.GetImageRangeMax();
			throw new NotSupportedException(
					string.Format("The projector type {0} does not support getting the image range",
						Misc.Reflection.Reflection.Name.get(_Projector.GetType())));
		}

		decimal IHasTrackbarSupport.GetValue(TrackBarPin pin)
		{
			return TrackbarGetValue(pin);
		}

		void IHasTrackbarSupport.SetValue(TrackBarPin pin, decimal val)
		{
			TrackbarSetValue(pin, val);
		}

		/// <summary>
		/// <c>_TrackbarInternalPins</c> defaults to <c>Move</c>
		/// </summary>
		protected virtual TrackbarPins _TrackbarInternalPins
		{
			get { return TrackbarPins.Move; }
		}
		/// <summary>
		/// <c>_TrackbarDisplayedPins</c> defaults to <c>Move</c>
		/// </summary>
		protected virtual TrackbarPins _TrackbarDisplayedPins
		{
			get { return TrackbarPins.Move; }
		}
		/// <summary>
		/// Defaults to <c>NoSymmetry</c>, which means the displayed pins exactly match
		/// the internal ones.
		/// </summary>
		protected virtual TrackbarSymmetry _TrackbarPinMovementSymmetry
		{
			get { return TrackbarSymmetry.NoSymmetry; }
		}
		protected virtual TrackbarFenceColoring _TrackbarFenceColoring
		{
			get { return m_fenceColoring; }
			set { m_fenceColoring = value; }
		}
		/// <summary>
		/// Defaults to <c>CrossesAllowed</c>, meaning that
		/// unless restricted by the <see cref="Misc.GUI.TrackbarBarringMode.NotPassable"/> option
		/// barring input will *not* be called by internal events
		/// </summary>
		protected virtual TrackbarPinBarringInfo _TrackbarBarringInfo
		{
			get
			{
				return m_trackbarBarringInfo;
			}
		}
		void IHasTrackbarSupport.GetDirectEntryRange(TrackBarPin pin, out decimal min, out decimal max)
		{
			// Only IntervalProjector supplies a direct-entry range. Without a projector the
			// constraint limits are used; any other projector ends in an exception.
			if (_Projector == null)
			{
				min = TrackbarGetConstraintMin();
				max = TrackbarGetConstraintMax();
				return;
			}
			IntervalProjector intervalProj = _Projector as IntervalProjector;
			if (intervalProj != null)
			{
				intervalProj.GetImageRange(out min, out max);
				return;
			}
			throw new NotSupportedException(
					string.Format("The projector type {0} does not support getting the image range",
						Misc.Reflection.Reflection.Name.get(_Projector.GetType())));
		}

		decimal IHasTrackbarSupport.GetTrackbarConstraintMin()
		{
			return TrackbarGetConstraintMin();
		}

		decimal IHasTrackbarSupport.GetTrackbarConstraintMax()
		{
			return TrackbarGetConstraintMax();
		}

		TrackbarPins IHasTrackbarSupport._InternalPins
		{
			get { return this._TrackbarInternalPins; }
		}

		TrackbarPins IHasTrackbarSupport._DisplayedPins
		{
			get { return this._TrackbarInternalPins; }
		}

		void IHasTrackbarSupport.NotifySelectedPin(TrackBarPin pin)
		{
			// ignore
		}

		/// <summary>
		/// This is an auto-property with no default, so it starts at the enum's zero value.
		/// </summary>
		TrackbarValueStringMode IHasTrackbarSupport._ValueStringMode { get; set; }

		TrackbarSymmetry IHasTrackbarSupport._PinMovementSymmetry
		{
			get
			{
				return this._TrackbarPinMovementSymmetry;
			}
		}

		TrackbarFenceColoring IHasTrackbarSupport._FenceColoring
		{
			get
			{
				return this._TrackbarFenceColoring;
			}
			set
			{
				this._TrackbarFenceColoring = value;
			}
		}

		TrackbarPinBarringInfo IHasTrackbarSupport._BarringInfo
		{
			get
			{
				return this._TrackbarBarringInfo;
			}
		}

		TrackbarPins IHasTrackbarSupport._PinsImprintedWhenPushedByNeighbor
		{
			get
			{
				return m_pinsImprintedWhenPushedByNeighbor;
			}
			set
			{
				m_pinsImprintedWhenPushedByNeighbor = value;
			}
		}

		TrackbarPins IHasTrackbarSupport._PinsKeepingDistanceWhenPushedByRightNeighbor
		{
			get
			{
				return m_pinsKeepingDistanceWhenPushedByRightNeighbor;
			}
			set
			{
				m_pinsKeepingDistanceWhenPushedByRightNeighbor = value;
			}
		}

		TrackbarPins IHasTrackbarSupport._PinsKeepingDistanceWhenPushedByLeftNeighbor
		{
			get
			{
				return m_pinsKeepingDistanceWhenPushedByLeftNeighbor;
			}
			set
			{
				m_pinsKeepingDistanceWhenPushedByLeftNeighbor = value;
			}
		}

		// -- end support for trackbar gui for constraints
	}
}

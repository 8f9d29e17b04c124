using System;
using Misc;
using PSerialization;
using ParameterLibrary;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Logging;
using LimitsLib;
using LimitsLib.Constraints2;
using System.ComponentModel;
using Misc.StateManagement;
using Misc.Attributes;
using RemoteClassLib;
using Misc.Serialization;
using System.Drawing.Design;
using Misc.Exceptions;
using LogEntryList = Logging.Log.LogEntryList;


namespace ParameterLibrary
{
	/// <summary>
	/// Numeric parameter backed by a LimitedNumber2 that clamps to limits and reports projected
	/// value changes.
	/// </summary>
	public abstract class PARAtom_LimitedNumber <TCompanion, TNumericType> : PARAtomWithLimits <TCompanion>
		where TCompanion : ParameterCompanionBase, Misc.Copying.ICopyable <TCompanion>, new()
	{
		protected abstract LimitedNumber2 _InternalValue
		{
			get;
			set;
		}

		protected override object GetParamterObject ()
		{
			return _InternalValue;
		}

		private LimitedNumber2				m_registeredInternalValue = null;		// we can't use _InternalValue, because when the underlying LimitedNumber gets unbound from the other limits (eg when VIRTUALLIMITS casts to ABSOLUTELIMITS), the changes won't be notified (and the number will not be adjusted) because we are still registered on the old LimitedNumber

		[ShortHandProperty]
		[Browsable (false)]
		public TNumericType _Value
		{
			get
			{
				// Reads the stored decimal and converts it to the numeric type, so a fractional
				// value read as an integer type is converted, not kept.
				return (TNumericType)Convert.ChangeType (_InternalValue._PValue, typeof (TNumericType));
			}
			set
			{
			    // Setting goes through the LimitedNumber2, which may hold the value to the current
			    // limits.
			    _InternalValue._Value = Misc.Math.NumberType.ToDecimal <TNumericType> (value);
				InternalValueModified ();
			}
		}

		protected virtual void InternalValueModified ()
		{
		}

		public PARAtom_LimitedNumber ()
		{
		}
		public override void CreateDefaults (ref LogEntryList msgs)
		{
			// Subscribes to the current number here too, since a subclass constructor may not call
			// CreateDefaults.
			ReRegister ();		// Normally the constructor that is creating us is supposed to do a CreateDefaults, but we don't require that.
			base.CreateDefaults (ref msgs);
		}
		public PARAtom_LimitedNumber (PARAtom_LimitedNumber <TCompanion, TNumericType> src) : base (src)
		{
			// Deep copy so the copy and the source never share one number or its change event.
			_InternalValue = new LimitedNumber2 (src._InternalValue);
			ReRegister ();
		}

		private void ReRegister ()
		{
			// Only act when the backing number object was replaced; otherwise the handler would be
			// added twice.
			if (!ReferenceEquals (m_registeredInternalValue, _InternalValue))
			{
				// unregister the old ones

				if (m_registeredInternalValue != null)
				{
					// Drop the old subscription so a stale number can no longer raise change
					// notices on this parameter.
					m_registeredInternalValue._ProjectedValueChanged -= new EventHandler (Event_ValueChanged);
				}

				m_registeredInternalValue = _InternalValue;

				// register the new ones

				if (m_registeredInternalValue != null)
				{
					m_registeredInternalValue._ProjectedValueChanged += new EventHandler (Event_ValueChanged);
				}
			}
		}
		private void Event_ValueChanged (object sender, EventArgs e)
		{
			notify (this, EventArgs.Empty);
			InternalValueModified ();
		}
		
		public override void InitLimits (ref LogEntryList msgs)
		{
			_Limits = MakeLimits ();
			_InternalValue.SetLimits (_Limits);
			InternalValueModified ();
		}
		public void SetLimits (decimal lowLimit, decimal highLimit)
		{
			_Limits = MakeLimits ();
			// When MakeLimits gives null the request is ignored and the old limits stay.
			if (_Limits != null)
			{
				_Limits._AppsMin = lowLimit;
				_Limits._AppsMax = highLimit;
				_InternalValue.SetLimits (_Limits);
				InternalValueModified ();
			}
		}

		public override SavedState saveState (SavedState.Mode mode)
		{
			return ((ICanSaveState)_InternalValue).saveState(mode);
		}
		public override void restoreState (SavedState state)
		{
			// Restoring raises no projected change, so listeners are not notified.
			((ICanSaveState)_InternalValue).restoreState(state);		// this doesn't affect _InternalValue's projected value changed
		}
		protected override void HandleSerializationState_stage2 (SerializationHandler.State state)
		{
			switch (state)
			{
				case SerializationHandler.State.SS_POST_DESERIALIZATION:
				{
					// A file without limits gets fresh ones before use, otherwise the next line
					// would fail on null.
					if (_Limits == null)
					{
						LogEntryList msgs = null;
						InitLimits (ref msgs);
					}
					_Limits.OnPostDeserialization ();		// we also need to do this explicitly, because _Limits is not declared with a container, so HandleSerializationState() is not getting called
					_InternalValue.SetLimits (_Limits);		// pick up and hold current limits and value
					InternalValueModified ();
					// Deserialisation may have swapped the backing number, so subscribe to the
					// current one.
					ReRegister ();
					break;
				}
				case SerializationHandler.State.SS_PRE_SERIALIZATION:
				{
					// Copies the number's limits back into _Limits so they are saved with it.
					_InternalValue.ExtractLimits (_Limits);
					break;
				}
				case SerializationHandler.State.SS_POST_SERIALIZATION:
				case SerializationHandler.State.SS_MODIFIED_PROPAGATION:
					break;
				default:
					// Any new serialisation state must be handled here explicitly.
					throw new IllegalDefaultCase (state);
			}
		}
	}
}

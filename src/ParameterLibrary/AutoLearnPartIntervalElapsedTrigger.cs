/*
 * Keeps the settings of an auto-learn trigger based on an elapsed part interval: an enabled flag,
 * a mode, a target and an interval held as an unscaled LimitedNumber2. A
 * PleasantExponentialScaleMapping converts between the unscaled number and the scaled interval.
 * GetPartInterval and OnPreSerialization convert from unscaled to scaled, and
 * OnPostDeSerialization converts back. Serialization stores only the scaled value and limits
 * through a private holder. saveState and restoreState carry the unscaled number directly as an
 * ordered list of child states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using InspectionManagerLib.Limits;
using Misc.Attributes;
using Misc.StateManagement;
using Misc.Serialization;
using Misc.Math.ScaleMapping;
using PSerialization.Attributes;
using RemoteClassLib;
namespace ParameterLibrary
{
	public class AutoLearnPartIntervalElapsedTrigger : ICanSaveState, ISerializationHandler
	{
		public AutoLearnPartIntervalElapsedTrigger()
		{
			_Enabled = false;
			_Mode = AutoLearnMode.Screening;
			_Target = AutoLearnTriggerTarget.NoTarget;
		}

		public AutoLearnPartIntervalElapsedTrigger(AutoLearnPartIntervalElapsedTrigger src)
		{
			_Enabled = src._Enabled;
			_Mode = src._Mode;
			_Target = src._Target;
			// A null source interval stays null here, and CreateMissingFieldsOrProperties can
			// later replace it. The serialized holder is not copied: it starts from its
			// initializer until OnPreSerialization refreshes it.
			_PartIntervalLog10 = (src.m_partIntervalLog10 != null) ? new LimitedNumber2(src._PartIntervalLog10) : null;
		}

		[Browsable(false)]
		public IScaleMapping _ScaleMapping
		{
			get { return m_scaleMapping; }
		}

		[PSerializable]
		[PSerializedAs("Enabled")]
		public bool _Enabled { get; set; }

		[PSerializable]
		[PSerializedAs("Mode")]
		[ AutoLearnModeSelectableFrom(
			AutoLearnMode.Screening,
			AutoLearnMode.Review)]
		public AutoLearnMode _Mode { get; set; }

		[PSerializable]
		[PSerializedAs("Target")]
		public AutoLearnTriggerTarget _Target { get; set; }

		/// <summary>
		/// Holds the interval in the unscaled domain of m_scaleMapping, not as a part count. Use
		/// GetPartInterval to get the scaled value. It is persisted only through
		/// m_serializedPartInterval.
		/// </summary>
		[NumericEntryEditors(NumericEntryEditors.Custom)]
		public LimitedNumber2 _PartIntervalLog10
		{
			get
			{
				return m_partIntervalLog10;
			}
			set
			{
				m_partIntervalLog10 = value;
			}
		}

		void ISerializationHandler.OnPreSerialization()
		{
			if (m_serializedPartInterval == null)
			{
				m_serializedPartInterval = new SerializedPartInterval();
			}
			// The stored file receives the mapped value rather than the unscaled one.
			m_serializedPartInterval.Value = m_scaleMapping.GetUnscaledToScaled(_PartIntervalLog10._PValue);

			// The limits go into a scratch object and each bound is mapped on its own. This keeps
			// the stored range in the same units as the stored value.
			ParameterLimits unpackedLimits = ParameterLimits.MakeGarbage();
			m_partIntervalLog10.ExtractLimits(unpackedLimits);

			m_serializedPartInterval.AppsLimits = ParameterLimits.MakeGarbage();
			m_serializedPartInterval.AppsLimits._AbsoluteMin = m_scaleMapping.GetUnscaledToScaled(unpackedLimits._AbsoluteMin);
			m_serializedPartInterval.AppsLimits._AbsoluteMax = m_scaleMapping.GetUnscaledToScaled(unpackedLimits._AbsoluteMax);
			m_serializedPartInterval.AppsLimits._AppsMin = m_scaleMapping.GetUnscaledToScaled(unpackedLimits._AppsMin);
			m_serializedPartInterval.AppsLimits._AppsMax = m_scaleMapping.GetUnscaledToScaled(unpackedLimits._AppsMax);
			m_serializedPartInterval.AppsLimits._AllowAutoAdjust = false;
		}
		void ISerializationHandler.OnPostDeSerialization()
		{
			// A holder left null by reading is replaced by the default, so the mapping below still
			// has input.
			if (m_serializedPartInterval == null)
			{
				m_serializedPartInterval = new SerializedPartInterval();
			}

			ParameterLimits unscaledLimits = ParameterLimits.MakeGarbage();
			unscaledLimits._AbsoluteMax = m_scaleMapping.GetScaledToUnscaled(m_serializedPartInterval.AppsLimits._AbsoluteMax);
			unscaledLimits._AbsoluteMin = m_scaleMapping.GetScaledToUnscaled(m_serializedPartInterval.AppsLimits._AbsoluteMin);
			unscaledLimits._AppsMax = m_scaleMapping.GetScaledToUnscaled(m_serializedPartInterval.AppsLimits._AppsMax);
			unscaledLimits._AppsMin = m_scaleMapping.GetScaledToUnscaled(m_serializedPartInterval.AppsLimits._AppsMin);
			// The limits are restored before the value, and only the four bounds are mapped back.
			_PartIntervalLog10.SetLimits(unscaledLimits);

			_PartIntervalLog10._Value = m_scaleMapping.GetScaledToUnscaled(m_serializedPartInterval.Value);
		}

		/// <summary>
		/// Maps the interval to its scaled value and clamps it to the int range before the cast.
		/// For example, a scaled 3,000,000,000 returns int.MaxValue. An in-range fraction is
		/// truncated toward zero.
		/// </summary>
		public int GetPartInterval()
		{
			var value = m_scaleMapping.GetUnscaledToScaled(_PartIntervalLog10._PValue);
			if (value < int.MinValue)
			{
				value = int.MinValue;
			}
			if (value > int.MaxValue)
			{
				value = int.MaxValue;
			}
			return (int)value;
		}

		/// <summary>
		/// Any value other than Screening or Review, such as one restored from saved state, is
		/// reported as Review. _Mode itself is not changed.
		/// </summary>
		public AutoLearnMode GetMode()
		{
			if (_Mode != AutoLearnMode.Screening && _Mode != AutoLearnMode.Review)
			{
				return AutoLearnMode.Review;
			}
			return _Mode;
		}


		private readonly PleasantExponentialScaleMapping m_scaleMapping = new PleasantExponentialScaleMapping(m_minExponent, 0);
		LimitedNumber2 m_partIntervalLog10 = CreateDefaultPartInterval();
		/// <summary>
		/// Persisted under the name PartInterval. Only OnPreSerialization and OnPostDeSerialization
		/// keep it in step with m_partIntervalLog10.
		/// </summary>
		[ PSerializable]
		[ PSerializedAs( "PartInterval")]
		SerializedPartInterval m_serializedPartInterval = new SerializedPartInterval();

		/// <summary>
		/// Default unscaled interval: range 0 to 60, value 30, int-typed.
		/// </summary>
		private static LimitedNumber2 CreateDefaultPartInterval()
		{
			var limits = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
			{
				_AbsoluteMin = 0,
				_AbsoluteMax = m_defaultAbsoluteMax,
				_AppsMin = 0,
				_AppsMax = m_defaultAbsoluteMax,
				_Value = 30
			};
			return new LimitedNumber2(limits, typeof(int));
		}

		/// <summary>
		/// Scaled, serializable form of the interval. The initializer values remain for any field
		/// the serializer does not overwrite.
		/// </summary>
		private class SerializedPartInterval
		{
			[PSerializable]
			public Decimal Value = 10000;

			[PSerializable]
			public ParameterLimits AppsLimits = CreateDefaultLimits();

			private static ParameterLimits CreateDefaultLimits()
			{
				var limits = ParameterLimits.MakeGarbage();
				limits._AbsoluteMin = 1000;
				limits._AbsoluteMax = 10000000;
				limits._AppsMin = 1000;
				limits._AppsMax = 10000000;
				limits._AllowAutoAdjust = false;
				return limits;
			}
		}

		#region saving, loading, integrity checking

		/////////////////////////////////////////////////////////////////////////////

		public SavedState saveState(SavedState.Mode mode)
		{
			// The order enabled, mode, target, interval is read back by position in restoreState.
			// Any new child must be added at the same place in both methods.
			var chilp = new List<SavedState>();
			chilp.Add(new SavedState<bool>
				( _Enabled, children: null, mode:                 mode));
			chilp.Add(new SavedState<AutoLearnMode>
				( _Mode,   children: null, mode: mode));
			chilp.Add(new SavedState<AutoLearnTriggerTarget>
				( _Target,   children: null, mode: mode));
			chilp.Add(((ICanSaveState)_PartIntervalLog10).saveState(mode));
			return new SavedState<AutoLearnPartIntervalElapsedTrigger>
				(
				value: null,
				children: chilp,
				mode:    mode
				);
		}
		public void restoreState(SavedState saved)
		{
			int cidx = 0;
			// Each child is cast to the type saveState used at that position, so a list in another
			// order makes a cast fail.
			_Enabled = ((SavedState<bool>)saved._ChildStates[cidx++])._InstanceState;
			_Mode = ((SavedState<AutoLearnMode>)saved._ChildStates[cidx++])._InstanceState;
			_Target = ((SavedState<AutoLearnTriggerTarget>)saved._ChildStates[cidx++])._InstanceState;
			((ICanSaveState)_PartIntervalLog10).restoreState(saved._ChildStates[cidx++]);
		}

		/// <summary>
		/// Only the interval can be missing, because the other members are value types.
		/// </summary>
		public void CreateMissingFieldsOrProperties()
		{
			if (null == m_partIntervalLog10)
			{
				m_partIntervalLog10 = CreateDefaultPartInterval();
			}
		}
		#endregion

		#region ISerializationHandler

		void ISerializationHandler.OnPostSerialization() { }
		void ISerializationHandler.OnPreDeSerialization() { }
		#endregion ISerializationHandler
		private const int m_minExponent = 3;
		private const int m_defaultAbsoluteMin = 0;
		private const int m_defaultAbsoluteMax = 60;

		public override string ToString()
		{
			return "";
		}
	}
}

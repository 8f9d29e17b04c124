/*
 * Defines flags for which of min and max are recorded for SPC, and a base class shared by the
 * min/max and continuity measurement tests. The defaults of that base class carry a nominal of
 * zero. The base saves its enabled flag and SPC flags after the base state and restores them in
 * that order. It exposes its outer tolerances as test limits and accepts only non-negative
 * retrospective results. MeasurementTest_MinMax adds nothing to the base.
 * MeasurementTest_Continuity adds a ContinuitySizeRange, saved as its single child state and added
 * to the signature, and reports its nominal as pinned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LimitsLib.Constraints;
using ParameterLibrary;
using PSerialization.Attributes;
using System.ComponentModel;
using Misc.StateManagement;
using Misc.TypeManipulation;
using Misc.Diagnostics;
using Misc.Exceptions;
using Misc;
using LimitsLib.Constraints2;
using InspectionManagerLib.Limits;
using Misc.Math;
using InspectionManagerLib.Interfaces;
using ParameterLib.RetroSpec;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;
using StateManagement;

namespace InspectionManagerLib.Algorithms
{
	/// <summary>
	/// These are bit flags: All equals Min | Max, which is 3, and Disabled is 0, so OR-ing Disabled
	/// into a value changes nothing.
	/// </summary>
	[Flags()]
	public enum RecordSPC_MinMax
	{
		Disabled = 0x0,
		Min = 0x1,
		Max = 0x2,
		All = Disabled | Min | Max,
	}

	public class MeasurementTest_MinMaxContinuityBase: ToleranceIntervalWithNominal2_WithRetroSpec, IMeasurementTestOpProvider
		, ICanVerifyRetroSpecResult
		, IHasEnabled
	{
		public class Defaults: ToleranceIntervalWithNominal2_WithRetroSpec.Defaults
		{
			[PSerializedAs("Enabled")]
			[PSerializable()]
			public bool _Enabled;

			/// <summary>
			/// Nominal is forced to 0 whatever the base defaults carried; the copy constructor and
			/// MakeGarbage do the same.
			/// </summary>
			public Defaults( ToleranceIntervalWithNominal2_WithRetroSpec.Defaults baseDefaults)
				: base( baseDefaults)
			{
				Nominal = 0;
			}

			public Defaults(MeasurementTest_MinMaxContinuityBase.Defaults src)
				: base( src)
			{
				_Enabled = src._Enabled;
				Nominal = 0;
			}
			public static MeasurementTest_MinMaxContinuityBase.Defaults MakeGarbage()
			{
				ToleranceIntervalWithNominal2_WithRetroSpec.Defaults baseResult = ToleranceIntervalWithNominal2_WithRetroSpec.Defaults.MakeGarbage();
				baseResult.Nominal = 0;
				return new MeasurementTest_MinMaxContinuityBase.Defaults(baseResult)
				{
					_Enabled = false,
					Nominal = 0
				};
			}

		}

		private bool m_enabled;
		[PSerializedAs("Enabled")]
		[PSerializable()]
		public bool _Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}

		private RecordSPC_MinMax m_recordSPC;
		/// <summary>
		/// Maps a PlottingMin boolean onto the Min bit of _RecordSPC; the getter tests that bit.
		/// </summary>
		[PSerializedAs("PlottingMin")]
		[PSerializable(NoWrite = true)]
		[Browsable(false)]
		public bool _PlottingMin
		{
			get
			{
				return (_RecordSPC & RecordSPC_MinMax.Min) == RecordSPC_MinMax.Min;
			}
			// The setter only ever adds the bit. True ORs Min in, false leaves the flags as they
			// are, so it can never clear a bit that was set earlier.
			private set
			{
				if (value)
					m_recordSPC |= RecordSPC_MinMax.Min;
			}
		}
		[Browsable(false)]
		[PSerializedAs("PlottingMax")]
		[PSerializable(NoWrite = true)]
		public bool _PlottingMax
		{
			get
			{
				// With _RecordSPC = Max (2) this returns true while _PlottingMin returns false;
				// with All (3) both return true.
				return (_RecordSPC & RecordSPC_MinMax.Max) == RecordSPC_MinMax.Max;
			}
			private set
			{
				if (value)
					m_recordSPC |= RecordSPC_MinMax.Max;
			}
		}
		[PSerializedAs("RecordSPC")]
		[PSerializable()]
		public RecordSPC_MinMax _RecordSPC
		{
			get { return m_recordSPC; }
			set { m_recordSPC = value; }
		}


		#region ICanVerifyRetroSpecResult Members

		/// <summary>
		/// Zero is accepted; only negative retrospective values are rejected.
		/// </summary>
		bool ICanVerifyRetroSpecResult.IsValidValue(decimal val)
		{
			return (val >= 0);
		}

		#endregion

		public MeasurementTest_MinMaxContinuityBase(Type numberType, MeasurementTest_MinMaxContinuityBase.Defaults defaults, IntervalProjector appsLimits)
			: base( defaults, appsLimits, numberType)
		{
			_Enabled = defaults._Enabled;
			// Defaults carries no SPC setting, so a test built from defaults always starts with
			// recording disabled; only the copy constructor carries flags over.
			_RecordSPC = RecordSPC_MinMax.Disabled;
			this._RetroLimitMode = RetroLimitsMode.Inclusive;
		}
		public MeasurementTest_MinMaxContinuityBase(MeasurementTest_MinMaxContinuityBase src)
			: base( src, IntervalProjector.CreateCopy(src._AppsRange))
		{
			_Enabled = src._Enabled;
			_RecordSPC = src._RecordSPC;
			this._RetroLimitMode = RetroLimitsMode.Inclusive;
		}
		protected override void AddSignature(int level, SignatureBuilder sigBuild)
		{
			base.AddSignature(level, sigBuild);
			sigBuild.addElement(level, "_Enabled", _Enabled);
			sigBuild.addElement(level, "_RecordSPC", _RecordSPC);
		}
		protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
		{
			SavedState baseSavedState = base.SaveState(mode, baseCallLevel + 1);
			var enabledSavedState = new SavedState<bool>(_Enabled, null, null, mode);
			// Saved as enabled, then SPC flags; RestoreState reads the children by index in that
			// same order.
			var recordSPCSavedState = new SavedState<RecordSPC_MinMax>(_RecordSPC, null, null, mode);

			var childStates = new List<SavedState>() { enabledSavedState, recordSPCSavedState };
			return new SavedState<List<SavedState>>(null, baseSavedState, childStates, mode);
		}
		protected override void RestoreState(SavedState state, int baseCallLevel)
		{
			base.RestoreState(state._InheritedState, baseCallLevel + 1);
			var childStates = state._ChildStates;

			int i = 0;
			_Enabled = ((SavedState<bool>)childStates[i++])._InstanceState;
			_RecordSPC = ((SavedState<RecordSPC_MinMax>)childStates[i++])._InstanceState;
		}

		#region IMeasurementTestOpProvider Members

		AlgorithmMeasurementTest IMeasurementTestOpProvider._Test
		{
			get
			{
				AlgorithmMeasurementTest thisTest = new AlgorithmMeasurementTest();
				thisTest.IsEnabled = _Enabled;
				thisTest.LowerLimit = ((IMeasurementTestOpProvider)this)._LowerLimit;
				thisTest.UpperLimit = ((IMeasurementTestOpProvider)this)._UpperLimit;
				// Symmetric tolerances give Interval, and every other symmetry gives IntervalEx.
				thisTest.LimitsMode = (_Symmetry == ToleranceSymmetry.SymmetricTolerances) ? LimitsMode.Interval : LimitsMode.IntervalEx;

				return thisTest;
			}
		}

		double IMeasurementTestOpProvider._LowerLimit
		{
			get
			{
				// The lower limit is the negated lower tolerance: a stored tolerance of 0.2 reads
				// as -0.2, and setting -0.2 stores 0.2.
				return (double)(-_OuterTol_Lower);
			}
			set
			{
				_OuterTol_Lower = -Misc.Math.Math.ClampToDecimal(value);
			}
		}

		double IMeasurementTestOpProvider._UpperLimit
		{
			get
			{
				return (double)(_OuterTol_Upper);
			}
			set
			{
				_OuterTol_Upper = Misc.Math.Math.ClampToDecimal(value);
			}
		}

		#endregion
	}

	/// <summary>
	/// A min/max test with no members of its own; both constructors forward to the base.
	/// </summary>
	public class MeasurementTest_MinMax: MeasurementTest_MinMaxContinuityBase
	{
		public MeasurementTest_MinMax(Type numericType, MeasurementTest_MinMaxContinuityBase.Defaults defaults, IntervalProjector appsLimits)
			: base( numericType, defaults, appsLimits)
		{
		}
		public MeasurementTest_MinMax(MeasurementTest_MinMax src)
			: base( src)
		{
		}
	}

	public class MeasurementTest_Continuity : MeasurementTest_MinMaxContinuityBase
	{
		/// <summary>
		/// Created in both constructors. The copy constructor builds a new ContinuitySizeRange from
		/// the source's, so the two tests hold different objects.
		/// </summary>
		[PSerializedAs("ContinuitySizeRange")]
		[DontPropagateNumericType]
		[PSerializable()]
		public ContinuitySizeRange _ContinuitySizeRange
		{
			get;
			set;
		}

		public MeasurementTest_Continuity(Type numberType, MeasurementTest_MinMaxContinuityBase.Defaults defaults, ContinuitySizeRange.Defaults csrDefaults, IntervalProjector appsLimits)
			: base( numberType, defaults, appsLimits)
		{
			_ContinuitySizeRange = new ContinuitySizeRange(csrDefaults);
			this._RetroLimitMode = RetroLimitsMode.Inclusive;
		}
		public MeasurementTest_Continuity(MeasurementTest_Continuity src)
			: base( src)
		{
			_ContinuitySizeRange = new ContinuitySizeRange(src._ContinuitySizeRange);
			this._RetroLimitMode = RetroLimitsMode.Inclusive;
		}
		/// <summary>
		/// Every continuity test reports its nominal as pinned.
		/// </summary>
		protected override bool _IsNominalPinned { get { return true; } }

		protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
		{
			SavedState baseSavedState = base.SaveState(mode, baseCallLevel + 1);
			var childStates = new List<SavedState>();
			// The size range is saved through its ICanSaveState interface as the only child state;
			// RestoreState reads it back from index 0.
			childStates.Add(((ICanSaveState)_ContinuitySizeRange).saveState(mode));

			return new SavedState<MeasurementTest_Continuity>(null, baseSavedState, childStates, mode);
		}
		protected override void RestoreState(SavedState state, int baseCallLevel)
		{
			// The cast needs a state produced by this class's SaveState; any other SavedState type
			// throws InvalidCastException.
			SavedState<MeasurementTest_Continuity> thisSavedState = (SavedState<MeasurementTest_Continuity>)state;
			// The inherited part is restored first. The base restore then unwraps its own
			// inherited level before the size range is restored.
			base.RestoreState(thisSavedState._InheritedState, baseCallLevel + 1);

			int i = 0;
			((ICanSaveState)_ContinuitySizeRange).restoreState(state._ChildStates[i++]);
		}
		protected override void AddSignature(int level, SignatureBuilder sigBuild)
		{
			base.AddSignature(level, sigBuild);
			sigBuild.addElement(level, "_ContinuitySizeRange", _ContinuitySizeRange);
		}
	}
}

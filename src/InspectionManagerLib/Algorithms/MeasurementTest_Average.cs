/*
 * Configures an average measurement test that can be switched on and off, with tolerance limits
 * around a nominal and a flag for plotting the average. The enabled and plotting flags are saved
 * after the base state, restored in the same order and both added to the signature. Through
 * IMeasurementTestOpProvider the outer tolerances are exposed as lower and upper limits, and every
 * read of _Test builds a new AlgorithmMeasurementTest. Negative retrospective results are
 * rejected, and every constructor sets the retro limit mode to Inclusive.
 */
using System;
using System.Collections.Generic;
using LimitsLib.Constraints;
using Misc.StateManagement;
using PSerialization.Attributes;
using ParameterLibrary;
using LimitsLib.Constraints2;
using InspectionManagerLib.Interfaces;
using ParameterLib.RetroSpec;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;
using InspectionManagerLib.Limits;
using Misc.Math;
using StateManagement;


namespace InspectionManagerLib.Algorithms
{
	public class MeasurementTest_Average: ToleranceIntervalWithNominal2_WithRetroSpec
		, IMeasurementTestOpProvider
		, IRetroSpecProviderContainer
		, ICanVerifyRetroSpecResult
		, IHasEnabled
	{
		public class Defaults : ToleranceIntervalWithNominal2_WithRetroSpec.Defaults
		{
			[PSerializedAs("Enabled")]
			[PSerializable()]
			public bool _Enabled;

			public Defaults()
			{
			}
			/// <summary>
			/// Only the base defaults are taken over here, so _Enabled keeps its default of false.
			/// </summary>
			public Defaults(ToleranceIntervalWithNominal2_WithRetroSpec.Defaults baseDefaults, MeasurementTest_MinMaxContinuityBase.Defaults minmaxAvgDefaults)
				: base(baseDefaults)
			{
			}

			public Defaults(MeasurementTest_Average.Defaults src)
				: base(src)
			{
				_Enabled = src._Enabled;
			}
			public static new MeasurementTest_Average.Defaults MakeGarbage()
			{
				return new MeasurementTest_Average.Defaults( ToleranceIntervalWithNominal2_WithRetroSpec.Defaults.MakeGarbage(), MeasurementTest_MinMaxContinuityBase.Defaults.MakeGarbage());
			}

		}

		private bool m_enabled;
		[PSerializable()]
		[PSerializedAs("Enabled")]
		public bool _Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}
		private bool m_plottingAvg;
		[PSerializable()]
		[PSerializedAs("PlottingAvg")]
		public bool _PlottingAvg
		{
			get { return m_plottingAvg; }
			set { m_plottingAvg = value; }
		}

		#region ICanVerifyRetroSpecResult Members

		/// <summary>
		/// Zero counts as valid; only negative values are rejected.
		/// </summary>
		bool ICanVerifyRetroSpecResult.IsValidValue(decimal val)
		{
			return (val >= 0);
		}

		#endregion


		protected override void AddSignature(int level, SignatureBuilder sigBuild)
		{
			base.AddSignature(level, sigBuild);
			sigBuild.addElement(level, "_Enabled", _Enabled);
			sigBuild.addElement(level, "_PlottingAvg", _PlottingAvg);
		}
		protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
		{
			SavedState baseSavedState = base.SaveState(mode, baseCallLevel + 1);
			// Child states are stored as enabled, then plotting; RestoreState reads them by
			// position, so both methods must keep the same order.
			var enabledSavedState = new SavedState<bool>(_Enabled, null, null, mode);
			var plottingSavedState = new SavedState<bool>(_PlottingAvg, null, null, mode);

			var childStates = new List<SavedState>() { enabledSavedState, plottingSavedState};
			return new SavedState<List<SavedState>>(null, baseSavedState, childStates, mode);
		}
		protected override void RestoreState(SavedState state, int baseCallLevel)
		{
			// The base part comes from the inherited state; a child state of another type makes
			// the cast throw InvalidCastException.
			base.RestoreState(state._InheritedState, baseCallLevel + 1);
			var childStates = state._ChildStates;

			int i = 0;
			_Enabled = ((SavedState<bool>)childStates[i++])._InstanceState;
			_PlottingAvg = ((SavedState<bool>)childStates[i++])._InstanceState;
		}

		public MeasurementTest_Average( Type numericType, MeasurementTest_Average.Defaults defaults, IntervalProjector appsLimits)
			: base( defaults, appsLimits, numericType)
		{
			_Enabled = defaults._Enabled;
			// Defaults has no plotting setting, so a test built from defaults always starts with
			// plotting off.
			_PlottingAvg = false;
			this._RetroLimitMode = RetroLimitsMode.Inclusive;
		}
		public MeasurementTest_Average( MeasurementTest_Average src)
			: base( src, IntervalProjector.CreateCopy(src._AppsRange))
		{
			_Enabled = src._Enabled;
			_PlottingAvg = src._PlottingAvg;
			this._RetroLimitMode = RetroLimitsMode.Inclusive;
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
				// Symmetric tolerances map to Interval, and any other symmetry maps to IntervalEx.
				thisTest.LimitsMode = (_Symmetry == ToleranceSymmetry.SymmetricTolerances) ? LimitsMode.Interval : LimitsMode.IntervalEx;

				return thisTest;
			}
		}

		double IMeasurementTestOpProvider._LowerLimit
		{
			get
			{
				// The lower tolerance is stored with the opposite sign of the limit. Setting the
				// limit to -0.5 stores 0.5 in _OuterTol_Lower, and reading it gives -0.5 back.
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
				// The upper tolerance and the upper limit share a sign, so a limit of 0.3 is
				// stored as 0.3.
				_OuterTol_Upper = Misc.Math.Math.ClampToDecimal(value);
			}
		}

		#endregion
	}
}

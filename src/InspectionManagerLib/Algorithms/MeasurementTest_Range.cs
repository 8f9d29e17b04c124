/*
 * Defines a range measurement test that holds one scalar as its upper limit, with the lower limit
 * fixed at 0. The allowed span of the scalar comes from an IntervalProjector built from the
 * defaults' apps min and max. Limit reads return the projected value rather than the stored one. A
 * retrospective spec controller can be attached, which lets the test mark itself as that
 * controller's default. The constraint bounds are read and written through the projector's image
 * interval, and the enabled and plotting flags are saved after the base state and restored by
 * position.
 */
using System;
using System.Collections.Generic;
using LimitsLib.Constraints;
using Misc.StateManagement;
using Misc.TypeManipulation;
using PSerialization.Attributes;
using Misc;
using Misc.Diagnostics;
using Misc.Exceptions;
using System.Xml.Serialization;
using ParameterLib.RetroSpec;
using ParameterLibrary;
using LimitsLib.Constraints2;
using SmartPropertyGridExtendedLib;
using Misc.GUI;
using InspectionManagerLib.Limits;
using ParameterLib;
using InspectionManagerLib.Interfaces;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Math;
using StateManagement;


namespace InspectionManagerLib.Algorithms
{
	public class MeasurementTest_Range: IntervalProjectedScalar
		, IRetroSpecGenericScalarValueProvider
		, IHasNumericType
		, IRetroSpecProvider
		, IBasicIntervalConstrained<decimal>
		, IMeasurementTestOpProvider
		, ICanVerifyRetroSpecResult
		, IHasEnabled
	{
		public class Defaults: ParameterLimits
		{
			/// <summary>
			/// The initial scalar value, handed to the base constructor.
			/// </summary>
			public decimal _Value;
			[PSerializable()]
			[PSerializedAs("Enabled")]
			public bool _Enabled;

			public Defaults()
			{
			}
			public Defaults(ParameterLimits baseSrc)
				: base(baseSrc)
			{
			}
			public Defaults(Defaults src)
				: base( src)
			{
				_Value = src._Value;
				_Enabled = src._Enabled;
			}
			public static new Defaults MakeGarbage()
			{
				ParameterLimits baseResult = ParameterLimits.MakeGarbage();
				return new Defaults( baseResult)
				{
					_Value = 55555,
					_Enabled = false
				};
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
		private bool m_plottingRange;
		[PSerializable()]
		[PSerializedAs("PlottingRange")]
		public bool _PlottingRange
		{
			get { return m_plottingRange; }
			set { m_plottingRange = value; }
		}

		#region ICanVerifyRetroSpecResult Members

		bool ICanVerifyRetroSpecResult.IsValidValue(decimal val)
		{
			return (val >= 0);
		}

		#endregion
		
		public MeasurementTest_Range(Type numericType)
			:base(numericType)
		{
		}
		/// <summary>
		/// The copy gets the projector that IntervalProjector.CreateCopy returns for the source's
		/// projector, along with both flags.
		/// </summary>
		public MeasurementTest_Range(MeasurementTest_Range src)
			: base(src)
		{
			_Projector = IntervalProjector.CreateCopy( src._Projector);
			_Enabled = src._Enabled;
			_PlottingRange = src._PlottingRange;
		}
		/// <summary>
		/// The scalar is built from defaults._Value and the projector from the defaults' apps min
		/// and max; plotting always starts off.
		/// </summary>
		public MeasurementTest_Range(Type numericType, MeasurementTest_Range.Defaults defaults)
			: base(numericType, defaults._Value)
		{
			_Projector = new IntervalProjector( _NumericType, defaults._AppsMin, defaults._AppsMax, false);
			_Enabled = defaults._Enabled;
			_PlottingRange = false;
		}
		/// <summary>
		/// Builds a projector from MakeGarbage's apps limits only when none exists; an existing
		/// projector is kept.
		/// </summary>
		public void EnsureConstraint()
		{
			if (_Projector == null)
			{
				MeasurementTest_Range.Defaults defaults = MeasurementTest_Range.Defaults.MakeGarbage();
				_Projector = new IntervalProjector( _NumericType, defaults._AppsMin, defaults._AppsMax, false);
			}
		}
		protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
		{
			SavedState baseSavedState = base.SaveState(mode, baseCallLevel + 1);
			var enabledSavedState = new SavedState<bool>(_Enabled, null, null, mode);
			var plottingRangeSavedState = new SavedState<bool>(_PlottingRange, null, null, mode);

			// Stored as enabled, then plotting; RestoreState reads them by index in this order.
			var childStates = new List<SavedState>() { enabledSavedState, plottingRangeSavedState };
			return new SavedState<List<SavedState>>(null, baseSavedState, childStates, mode);
		}
		protected override void RestoreState(SavedState state, int baseCallLevel)
		{
			base.RestoreState(state._InheritedState, baseCallLevel + 1);
			var childStates = state._ChildStates;

			int i = 0;
			_Enabled = ((SavedState<bool>)childStates[i++])._InstanceState;
			_PlottingRange = ((SavedState<bool>)childStates[i++])._InstanceState;
		}

		protected override void AddSignature(int level, SignatureBuilder sigBuild)
		{
			base.AddSignature(level, sigBuild);
			sigBuild.addElement(level, "_Enabled", _Enabled);
			sigBuild.addElement(level, "_PlottingRange", _PlottingRange);
		}

		/// <summary>
		/// True only when a controller is attached and its Default is this same instance. Setting
		/// true makes this test the controller's default; setting false does nothing, and with no
		/// controller the setter returns at once.
		/// </summary>
		[ReadOnlyIfTrue()]
		public bool IsDefault
		{
			get
			{
				return (m_controller != null) && Object.ReferenceEquals( m_controller.Default, this);
			}
			set
			{
				if (m_controller == null)
					return;
				if (value)
				{
					if (m_controller != null) m_controller.Default = this;
				}
			}
		}
		int IRetroSpecProvider.RetroSpecProviderID { get; set; }
		RetroSpecParameterPresentation IRetroSpecProvider.Presentation
		{
			get
			{
				return RetroSpecParameterPresentation.Default;
			}
		}
		/// <summary>
		/// Set only through setRetroSpecController; while it is null, IsDefault reads false.
		/// </summary>
		private IRetroSpecController m_controller;
		public void setRetroSpecController(ParameterLib.RetroSpec.IRetroSpecController controller)
		{
			m_controller = controller;
		}

		/// <summary>
		/// Fixed to BelowLimitGood with no setter, unlike the tolerance tests, whose constructors
		/// set Inclusive.
		/// </summary>
		public RetroLimitsMode _RetroLimitMode
		{
			get { return RetroLimitsMode.BelowLimitGood; }
		}
		/// <summary>
		/// Fence coloring is fixed to LowerBad and the setter discards any value; the displayed
		/// pins are fixed to HighPins.
		/// </summary>
		protected override TrackbarFenceColoring _TrackbarFenceColoring { get { return TrackbarFenceColoring.LowerBad; } set { } }
		protected override TrackbarPins _TrackbarDisplayedPins { get { return TrackbarPins.HighPins; } }

		#region IMeasurementTestOpProvider Members

		AlgorithmMeasurementTest IMeasurementTestOpProvider._Test
		{
			get
			{
				AlgorithmMeasurementTest thisTest = new AlgorithmMeasurementTest();
				thisTest.IsEnabled = _Enabled;
				// The lower limit is always 0 and the mode always IntervalEx, so only the upper
				// limit comes from the test's own value.
				thisTest.LowerLimit = 0;
				thisTest.UpperLimit = (double)GetProjectedScalarValue();
				thisTest.LimitsMode = LimitsMode.IntervalEx;

				return thisTest;
			}
		}

		/// <summary>
		/// Writes are ignored, so the lower limit stays 0.
		/// </summary>
		double IMeasurementTestOpProvider._LowerLimit
		{
			get { return 0; }
			set { }
		}

		double IMeasurementTestOpProvider._UpperLimit
		{
			get
			{
				return (double)GetProjectedScalarValue();
			}
			// The setter stores the raw value, while the getter returns the projected one, so a
			// read after a write can give a different number if the projection changes it.
			set
			{
				_Value = Misc.Math.Math.ClampToDecimal(value);
			}
		}

		#endregion

		decimal IRetroSpecGenericScalarValueProvider.Value
		{
			get
			{
				return GetProjectedScalarValue();
			}
			set
			{
				// As with _UpperLimit, the raw value is stored while the getter returns the
				// projected value.
				_Value = value;
			}
		}
		#region IConstrained Members

		decimal IBasicIntervalConstrained<decimal>.ConstraintMin
		{
			get
			{
				return IntervalProjector.GetImageRangeMin( _NumericType, _Projector);
			}
			// Writes go straight into the projector's image interval; with a null _Projector this
			// throws NullReferenceException, so call EnsureConstraint first.
			set
			{
				_Projector._ImageInterval._Min._Value = value;
			}
		}

		decimal IBasicIntervalConstrained<decimal>.ConstraintMax
		{
			get
			{
				return IntervalProjector.GetImageRangeMax(_NumericType, _Projector);
			}
			set
			{
				_Projector._ImageInterval._Max._Value = value;
			}
		}

		#endregion
	}
}

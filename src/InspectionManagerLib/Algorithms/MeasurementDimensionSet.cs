/*
 * Groups the inner diameter, outer diameter and width measurements with a sample count and a gap
 * allowance, and keeps their limits consistent with each other and with an attached region.
 * Attaching a ring, polygon or adaptive region copies pixel bounds into the _Ring_* values.
 * UpdateLimits then pushes those bounds into each dimension's nominal and test limits, and Verify
 * checks the result. Handlers on the inner and outer nominal and enabled events, and on the sample
 * count, narrow the other diameter's nominal range and the continuity and gap ranges as values
 * change. The serialization, save/restore and signature hooks forward to the parts, and
 * ReRegisterHandlers moves event subscriptions onto whichever part instances are current.
 */
using System;
using System.Diagnostics.Contracts;
using Limits = LimitsLib.Constraints2;
using Misc.Diagnostics;
using System.Collections.Generic;
using PSerialization.Attributes;
using InspectionManagerLib.Regions;
using Misc.Serialization;
using StateManagement;
using Selmerix.Localization;
using Logging;
using Misc.Intellispec;
using Misc.StateManagement;
using Misc.TypeManipulation;
using ParameterLib.RetroSpec;

namespace InspectionManagerLib.Algorithms
{
	/// <summary>
	/// The constructors, OnPostDeSerialization and restoreState all end by running
	/// ReRegisterHandlers or UpdateLimits, so a new or restored set starts out with its
	/// cross-limits applied.
	/// </summary>
	public class MeasurementDimensionSet
		: ISerializationHandler, ICanSaveStateWithNotify, IHasStateSignature, IHasNumericType, IRetroSpecProviderContainer
		, INotifyWarningsOption
	{
		/// <summary>
		/// Backing fields for the three dimension properties; ReRegisterHandlers compares them by
		/// reference with m_registeredInner and m_registeredOuter to see whether they were
		/// replaced.
		/// </summary>
		private MeasurementDimension m_innerDiameter;
		private MeasurementDimension m_outerDiameter;
		private MeasurementDimension m_width;
		/// <summary>
		/// Fixed at construction; it is passed to each MeasurementDimension constructor but not to
		/// the sample count or gap allowance.
		/// </summary>
		private readonly Type m_numericType;

		/// <summary>
		/// Its value drives the continuity size maximum of every dimension and the gap allowance
		/// range, through Event_SampleCountChanged and UpdateLimits.
		/// </summary>
		[DontPropagateNumericType]
		[PSerializableAttribute]
		[PSerializedAs("SampleCount")]
		public MeasurementSampleCount _SampleCount { get; set; }

		/// <summary>
		/// Its projected range is kept at 0..SampleCount-1, and Verify reports step 6 when its min
		/// is negative or its max reaches the sample count.
		/// </summary>
		[PSerializedAs("GapAllowance")]
		[PSerializableAttribute]
		[DontPropagateNumericType]
		public MeasurementGapAllowance _GapAllowance { get; set; }

		[PSerializedAs("InnerDiameter")]
		[PSerializableAttribute]
		public MeasurementDimension _InnerDiameter { get { return m_innerDiameter; } set { m_innerDiameter = value; } }

		[PSerializedAs("OuterDiameter")]
		[PSerializableAttribute]
		public MeasurementDimension _OuterDiameter { get { return m_outerDiameter; } set { m_outerDiameter = value; } }

		[PSerializedAs("Width")]
		[PSerializableAttribute]
		public MeasurementDimension _Width { get { return m_width; } set { m_width = value; } }

		[System.ComponentModel.Browsable(false)]
		public Type _NumericType { get { return m_numericType; } }

		#region Construction
		/// <summary>
		/// Deep-copies each non-null part of src. The ring bounds are reset rather than copied and
		/// _ParentRegion stays null, so the copy is not attached to any region.
		/// </summary>
		public MeasurementDimensionSet(MeasurementDimensionSet src)
		{
			m_numericType = src._NumericType;

			// Must run before ReRegisterHandlers, because the handlers it fires read the _Ring_*
			// values.
			MakeDummyRegionDimension();

			_InnerDiameter = src._InnerDiameter != null ? new MeasurementDimension(src._InnerDiameter) : null;
			_OuterDiameter = src._OuterDiameter != null ? new MeasurementDimension(src._OuterDiameter) : null;
			_Width = src._Width != null ? new MeasurementDimension(src._Width) : null;
			_SampleCount = src._SampleCount != null ? new MeasurementSampleCount(src._SampleCount) : null;
			_GapAllowance = src._GapAllowance != null ? new MeasurementGapAllowance(src._GapAllowance) : null;

			// The m_registered* fields are still null here, so every non-null part gets
			// subscribed, and the initial handler pass runs.
			ReRegisterHandlers();
		}

		/// <summary>
		/// Both arguments are checked, and the indexes 0 and 1 passed to FailOnNullR refer to
		/// defaults and numericType in that order.
		/// </summary>
		public MeasurementDimensionSet(Type numericType, Defaults defaults)
		{
			ArgumentCheck.FailOnNullR(0, defaults);
			ArgumentCheck.FailOnNullR(1, numericType);

			m_numericType = numericType;

			MakeDummyRegionDimension();
			
			// Only the three dimensions receive numericType; the sample count and the gap
			// allowance are built from their defaults alone.
			_InnerDiameter = new MeasurementDimension(numericType, defaults._Inner);
			_OuterDiameter = new MeasurementDimension(numericType, defaults._Outer);
			_Width = new MeasurementDimension(numericType, defaults._Width);
			_SampleCount = new MeasurementSampleCount(defaults._SampleCount);
			_GapAllowance = new MeasurementGapAllowance(defaults._GapAllowance);

			ReRegisterHandlers();
		}

		/// <summary>
		/// Serializable bundle of the defaults for each of the five parts, consumed by the (Type,
		/// Defaults) constructor.
		/// </summary>
		public class Defaults
		{
			#region Instance Properties
			[PSerializableAttribute]
			[PSerializedAs("Inner")]
			public MeasurementDimension.Defaults _Inner;

			[PSerializableAttribute]
			[PSerializedAs("Outer")]
			public MeasurementDimension.Defaults _Outer;

			[PSerializableAttribute]
			[PSerializedAs("Width")]
			public MeasurementDimension.Defaults _Width;

			[PSerializableAttribute]
			[PSerializedAs("SampleCount")]
			public MeasurementSampleCount.Defaults _SampleCount;

			[PSerializableAttribute]
			[PSerializedAs("GapAllowance")]
			public MeasurementGapAllowance.Defaults _GapAllowance;
			#endregion

			#region Construction
			public Defaults()
			{
			}

			/// <summary>
			/// Builds a deep copy by running each part's own Defaults copy constructor on the
			/// matching field of src.
			/// </summary>
			public Defaults(Defaults src)
			{
				_Inner = new MeasurementDimension.Defaults(src._Inner);
				_Outer = new MeasurementDimension.Defaults(src._Outer);
				_Width = new MeasurementDimension.Defaults(src._Width);
				_SampleCount = new MeasurementSampleCount.Defaults(src._SampleCount);
				_GapAllowance = new MeasurementGapAllowance.Defaults(src._GapAllowance);
			}

			/// <summary>
			/// Fills every field with the matching part's MakeGarbage result.
			/// </summary>
			public static Defaults MakeGarbage()
			{
				Defaults def = new Defaults();
				def._Inner = MeasurementDimension.Defaults.MakeGarbage();
				def._Outer = MeasurementDimension.Defaults.MakeGarbage();
				def._Width = MeasurementDimension.Defaults.MakeGarbage();
				def._SampleCount = MeasurementSampleCount.Defaults.MakeGarbage();
				def._GapAllowance = MeasurementGapAllowance.Defaults.MakeGarbage();
				return def;
			}
			#endregion
		}
		#endregion

		#region OBSOLETE
		#region Change handling on registered entities
		/// <summary>
		/// Pauses projected-value notifications on the subscribed inner and outer nominals, the
		/// sample count and the gap allowance, and then asks each dimension to pause its own
		/// handlers. Every call is paired with ResumeRegisteredHandlers in UpdateLimits' finally
		/// block.
		/// </summary>
		private void SuspendRegisteredHandlers()
		{
			// The nominal is checked for null because ReRegisterHandlers only subscribes
			// dimensions whose _Nominal is non-null.
			if (m_registeredInner != null && m_registeredInner._Nominal != null)
			{ m_registeredInner._Nominal.SuspendNotifyProjectedValueChanged(); }
			if (m_registeredOuter != null && m_registeredOuter._Nominal != null)
			{ m_registeredOuter._Nominal.SuspendNotifyProjectedValueChanged(); }
			if (m_registeredSampleCount != null)
			{ m_registeredSampleCount.SuspendNotifyProjectedValueChanged(); }
			if (m_registeredGapAllowance != null)
			{ m_registeredGapAllowance.SuspendNotifyProjectedValueChanged(); }
			_InnerDiameter.SuspendRegisteredHandlers();
			_OuterDiameter.SuspendRegisteredHandlers();
			_Width.SuspendRegisteredHandlers();
		}

		/// <summary>
		/// Mirror of SuspendRegisteredHandlers over the same objects. UpdateLimits calls it from
		/// finally, so notifications resume even when setting limits throws.
		/// </summary>
		private void ResumeRegisteredHandlers()
		{
			if (m_registeredInner != null && m_registeredInner._Nominal != null)
			{ m_registeredInner._Nominal.ResumeNotifyProjectedValueChanged(); }
			if (m_registeredOuter != null && m_registeredOuter._Nominal != null)
			{ m_registeredOuter._Nominal.ResumeNotifyProjectedValueChanged(); }
			if (m_registeredSampleCount != null)
			{ m_registeredSampleCount.ResumeNotifyProjectedValueChanged(); }
			if (m_registeredGapAllowance != null)
			{ m_registeredGapAllowance.ResumeNotifyProjectedValueChanged(); }
			_InnerDiameter.ResumeRegisteredHandlers();
			_OuterDiameter.ResumeRegisteredHandlers();
			_Width.ResumeRegisteredHandlers();
		}

		/// <summary>
		/// ReRegister handlers after deserialization so that expected behavior is retained.
		/// </summary>
		private void ReRegisterHandlers()
		{
			// Inner Diameter
			if (!ReferenceEquals(_InnerDiameter, m_registeredInner))
			{
				// Detach
				if (m_registeredInner != null && m_registeredInner._Nominal != null)
				{
					// Detaches from the previously registered instance, so a replaced dimension no
					// longer drives this set's limits.
					m_registeredInner._Nominal._ProjectedValueChanged -= Event_Inner_NominalChanged;
					m_registeredInner._EnabledChanged -= Event_Inner_EnabledChanged;
				}

				//Attach
				if (_InnerDiameter != null && _InnerDiameter._Nominal != null)
				{
					// Both the nominal-value event and the enabled event feed
					// UpdateOuterFromInner, which narrows the outer nominal range.
					_InnerDiameter._Nominal._ProjectedValueChanged += Event_Inner_NominalChanged;
					_InnerDiameter._EnabledChanged += Event_Inner_EnabledChanged;
					// A dimension that has no nominal is not recorded, so the next call sees a
					// mismatch and tries to attach again.
					m_registeredInner = _InnerDiameter;
				}
				else
				{ m_registeredInner = null; }

			}

			// Outer Diameter
			if (! ReferenceEquals(_OuterDiameter, m_registeredOuter))
			{
				// Detach
				if (m_registeredOuter != null && m_registeredOuter._Nominal != null)
				{
					m_registeredOuter._Nominal._ProjectedValueChanged -= Event_Outer_NominalChanged;
					m_registeredOuter._EnabledChanged -= Event_Outer_EnabledChanged;
				}

				// Attach
				if (_OuterDiameter != null && _OuterDiameter._Nominal != null)
				{
					// Both the nominal-value event and the enabled event feed
					// UpdateInnerFromOuter, which narrows the inner nominal range.
					_OuterDiameter._Nominal._ProjectedValueChanged += Event_Outer_NominalChanged;
					_OuterDiameter._EnabledChanged += Event_Outer_EnabledChanged;
					m_registeredOuter = _OuterDiameter;
				}
				else
				{ m_registeredOuter = null; }

			}

			// Sample Count
			if (! ReferenceEquals(_SampleCount, m_registeredSampleCount))
			{
				if (m_registeredSampleCount != null)
				{ m_registeredSampleCount._ProjectedValueChanged -= Event_SampleCountChanged; }

				if (_SampleCount != null)
				{ 
					// On each sample count change, Event_SampleCountChanged resizes the continuity
					// ranges and the gap range.
					_SampleCount._ProjectedValueChanged += Event_SampleCountChanged;
					m_registeredSampleCount = _SampleCount;
				}
				else
				{ m_registeredSampleCount = null; }

			}

			// Gap Allowance
			if (! ReferenceEquals(_GapAllowance, m_registeredGapAllowance))
			{
				// The gap allowance is only recorded, with no event attached, so that Suspend and
				// Resume can still reach it.
				if (_GapAllowance != null) { m_registeredGapAllowance = _GapAllowance; }
				else {  m_registeredGapAllowance = null; }
			}

			// Call all event handlers so that they update.
			if (_InnerDiameter != null) { Event_Inner_NominalChanged(this, EventArgs.Empty); }
			// Running the handlers once brings the nominal limits and the sample-derived ranges in
			// line with the current values, even when no event has fired yet.
			if (_OuterDiameter != null) { Event_Outer_NominalChanged(this, EventArgs.Empty); }
			Event_SampleCountChanged(this, EventArgs.Empty);
			// NOTE: We don't need to call the handlers for width and gap allowance momentarily
			// because they don't have cross effects on anything else and they're always consistent.
			
		}
		/// <summary>
		/// The instances that currently hold this set's event handlers, or null when nothing is
		/// attached for that part.
		/// </summary>
		private MeasurementDimension m_registeredInner;
		private MeasurementDimension m_registeredOuter;
		private MeasurementSampleCount m_registeredSampleCount;
		private MeasurementGapAllowance m_registeredGapAllowance;
		#endregion

		/// <summary>
		/// Set only by AttachRegion after a successful attach and cleared by DetachRegion;
		/// UpdateLimits, DetachRing, DetachPolygon and AddSignature read it.
		/// </summary>
		private InspectionManagerLib.Regions.RegionsBase _ParentRegion { get; set; }
		/// <summary>
		/// Region bounds in pixels that all nominal and test limits are derived from; saveState
		/// saves them and restoreState restores them.
		/// </summary>
		private decimal _Ring_InnerDiameter { get; set; }
		private decimal _Ring_OuterDiameter { get; set; }
		private decimal _Ring_Width { get; set; }

		/// <summary>
		/// Sets the starting bounds used before any region supplies its own: inner 0, with outer
		/// and width at 99999.
		/// </summary>
		private void MakeDummyRegionDimension()
		{
			_Ring_InnerDiameter = 0;
			_Ring_OuterDiameter = 99999;
			_Ring_Width = 99999;
		}

		#region Update Limits and Checks


		/// <summary>
		/// Refreshes the bounds from a ring or polygon parent; any other parent keeps the current
		/// _Ring_* values. It then rewrites every limit with handlers paused and runs Verify.
		/// </summary>
		private void UpdateLimits()
		{
			if (this._ParentRegion is RingRegion)
			{ GetLimitsFromRing((RingRegion)_ParentRegion); }
			else if (this._ParentRegion is PolygonRegion)
			{ GetLimitsFromPolygon((PolygonRegion)_ParentRegion); }

			// Pausing keeps the nominal and sample count handlers from running while limits are
			// being rewritten partway through.
			SuspendRegisteredHandlers();
			try
			{
				// Example: a sample count of 10 gives a gap range of 0..9.
				_GapAllowance._Projector.SetProjectedRange(0, _SampleCount._PValue - 1); // Nominal max gap must be number samples - 1.
				// Both diameters first get the full ring range, so the test limits below are set
				// against the unnarrowed bounds.
				_OuterDiameter.SetNominalLimits(_Ring_InnerDiameter, _Ring_OuterDiameter);
				_InnerDiameter.SetNominalLimits(_Ring_InnerDiameter, _Ring_OuterDiameter);
				_Width.SetNominalLimits(0, _Ring_Width);

				// The width bound is passed as well; Verify later expects the continuity
				// constraints to be -Width..Width and the range image max to be 2*Width for both
				// diameters.
				_InnerDiameter.SetTestLimits(_Ring_InnerDiameter, _Ring_OuterDiameter, _Ring_Width, true);
				_OuterDiameter.SetTestLimits(_Ring_InnerDiameter, _Ring_OuterDiameter, _Ring_Width, true);

				// Make sure nominal values are correct too.
				if (_InnerDiameter._Enabled)
				{ _OuterDiameter.SetNominalLimits(_InnerDiameter._Nominal._PValue, _Ring_OuterDiameter); }
				else
				{ _OuterDiameter.SetNominalLimits(_Ring_InnerDiameter, _Ring_OuterDiameter); }

				// Example: ring 100..140 with inner nominal 110 and outer nominal 130, both
				// enabled, gives outer nominal limits 110..140 and inner 100..130. A disabled
				// diameter leaves the other with the full ring range.
				if (_OuterDiameter._Enabled)
				{ _InnerDiameter.SetNominalLimits(_Ring_InnerDiameter, _OuterDiameter._Nominal._PValue); }
				else
				{ _InnerDiameter.SetNominalLimits(_Ring_InnerDiameter, _Ring_OuterDiameter); }

				// The width uses 0..Width with its range image max equal to Width, which Verify
				// checks in steps 67 and 68.
				_Width.SetTestLimits(0, _Ring_Width, _Ring_Width, false);
			}
			#region Exception handling
			catch (Exception ex) { if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) { throw; } }
			#endregion
			finally { ResumeRegisteredHandlers(); }

			// Runs after handlers resume, and also runs when the catch above swallowed an
			// exception because DefaultExceptionHandler.Handle returned false.
			Verify();
		}

		/// <summary>
		/// Throws PostConditionFailed carrying a step index when any consistency check fails, and
		/// does nothing while a restore is in progress.
		/// </summary>
		private void Verify()
		{

			// Set between BeginRestoreState and EndRestoreState, because the parts may be mutually
			// inconsistent until the restore finishes; EndRestoreState runs this method
			// afterwards.
			if (m_insideRestoreState) { return; }

			_InnerDiameter.Verify();
			_OuterDiameter.Verify();
			_Width.Verify();

			// The step stays -1 when every check passes. Within steps 1 to 6 a later failing check
			// overwrites an earlier one, so the highest-listed failure wins.
			int step = -1;
			// Checks for nominal limits
			if (_InnerDiameter._Nominal._PValue < _Ring_InnerDiameter) { step = 1; }
			else if (_OuterDiameter._Nominal._PValue > _Ring_OuterDiameter) { step = 2; }
			// Check consistency of inner and outer
			if (_InnerDiameter._Enabled)
			{
				if (_OuterDiameter._Enabled)
				{
					if (_InnerDiameter._Nominal._PValue > _OuterDiameter._Nominal._PValue)
					{ step = 3; }
				}
				else
				{
					if (_InnerDiameter._Nominal._PValue > _Ring_OuterDiameter)
					{ step = 4; }
				}
			}
			if (_OuterDiameter._Enabled && !_InnerDiameter._Enabled)
			{
				if (_OuterDiameter._Nominal._PValue < _Ring_InnerDiameter)
				{ step = 5; }
			}
			// Example: with a sample count of 10, a gap max of 10 or more fails here.
			if (_GapAllowance._PMin < 0 || _GapAllowance._PMax >= (decimal)_SampleCount)
			{ step = 6; }
			// Check the carried over nominal values
			if (step < 0)
			{
				// Runs only if steps 1 to 6 all passed, and the else-if chain reports the first
				// mismatch. Codes 10 to 22 cover the inner diameter, 40 to 52 the outer and 60 to
				// 72 the width.
				if (_InnerDiameter._MinMax._ContraintMin != _Ring_InnerDiameter) { step = 10; }
				else if (_InnerDiameter._MinMax._ContraintMax != _Ring_OuterDiameter) { step = 11; }
				else if (_InnerDiameter._Average._ContraintMin != _Ring_InnerDiameter) { step = 12; }
				else if (_InnerDiameter._Average._ContraintMax != _Ring_OuterDiameter) { step = 13; }
				else if (_InnerDiameter._Continuity._Nominal != 0) { step = 14; }
				else if (_InnerDiameter._Continuity._ContraintMin != -_Ring_Width) { step = 15; }
				else if (_InnerDiameter._Continuity._ContraintMax != _Ring_Width) { step = 16; }
				else if (_InnerDiameter._Range._Projector.GetImageRangeMin() != 0) { step = 17; }
				else if (_InnerDiameter._Range._Projector.GetImageRangeMax() != 2 * _Ring_Width) { step = 18; }
				else if (_InnerDiameter._Continuity._ContinuitySizeRange._PMin < 1) { step = 19; }
				else if (_InnerDiameter._Continuity._ContinuitySizeRange._PMax > Math.Max(1, (int)_SampleCount._PValue / 2)) { step = 20; }
				else if (_InnerDiameter._Continuity._ContinuitySizeRange._Projector._ImageInterval._PMin != 1) { step = 21; }
				else if (_InnerDiameter._Continuity._ContinuitySizeRange._Projector._ImageInterval._PMax != Math.Max(1, (int)_SampleCount._PValue / 2)) { step = 22; }
				
				else if (_OuterDiameter._MinMax._ContraintMin != _Ring_InnerDiameter) { step = 40; }
				else if (_OuterDiameter._MinMax._ContraintMax != _Ring_OuterDiameter) { step = 41; }
				else if (_OuterDiameter._Average._ContraintMin != _Ring_InnerDiameter) { step = 42; }
				else if (_OuterDiameter._Average._ContraintMax != _Ring_OuterDiameter) { step = 43; }
				else if (_OuterDiameter._Continuity._Nominal != 0) { step = 44; }
				else if (_OuterDiameter._Continuity._ContraintMin != -_Ring_Width) { step = 45; }
				else if (_OuterDiameter._Continuity._ContraintMax != _Ring_Width) { step = 46; }
				else if (_OuterDiameter._Range._Projector.GetImageRangeMin() != 0) { step = 47; }
				else if (_OuterDiameter._Range._Projector.GetImageRangeMax() != 2 * _Ring_Width) { step = 48; }
				else if (_OuterDiameter._Continuity._ContinuitySizeRange._PMin < 1) { step = 49; }
				else if (_OuterDiameter._Continuity._ContinuitySizeRange._PMax > Math.Max(1, (int)_SampleCount._PValue / 2)) { step = 50; }
				else if (_OuterDiameter._Continuity._ContinuitySizeRange._Projector._ImageInterval._PMin != 1) { step = 51; }
				else if (_OuterDiameter._Continuity._ContinuitySizeRange._Projector._ImageInterval._PMax != Math.Max(1, (int)_SampleCount._PValue / 2)) { step = 52; }

				else if (_Width._MinMax._ContraintMin != 0) { step = 60; }
				else if (_Width._MinMax._ContraintMax != _Ring_Width) { step = 61; }
				else if (_Width._Average._ContraintMin != 0) { step = 62; }
				else if (_Width._Average._ContraintMax != _Ring_Width) { step = 63; }
				else if (_Width._Continuity._Nominal != 0) { step = 64; }
				else if (_Width._Continuity._ContraintMin != -_Ring_Width) { step = 65; }
				else if (_Width._Continuity._ContraintMax != _Ring_Width) { step = 66; }
				else if (_Width._Range._Projector.GetImageRangeMin() != 0) { step = 67; }
				else if (_Width._Range._Projector.GetImageRangeMax() != _Ring_Width) { step = 68; }
				else if (_Width._Continuity._ContinuitySizeRange._PMin < 1) { step = 69; }
				else if (_Width._Continuity._ContinuitySizeRange._PMax > Math.Max(1, (int)_SampleCount._PValue / 2)) { step = 70; }
				else if (_Width._Continuity._ContinuitySizeRange._Projector._ImageInterval._PMin != 1) { step = 71; }
				else if (_Width._Continuity._ContinuitySizeRange._Projector._ImageInterval._PMax != Math.Max(1, (int)_SampleCount._PValue / 2)) { step = 72; }

			}

			// The message formats step into the text, so the code identifies which check failed.
			if (step >= 0) { throw new Misc.Exceptions.PostConditionFailed("Verification failed for index {0}", step); }
		}

		/// <summary>
		/// Restricts the outer nominal to start at the inner nominal, or at the ring's inner bound
		/// when the inner diameter is disabled; the top stays at the ring's outer bound.
		/// </summary>
		private void UpdateOuterFromInner()
		{

			decimal inner, outer;

			if (_InnerDiameter._Enabled)
			{ inner = _InnerDiameter._Nominal._PValue; }
			else
			{ inner = _Ring_InnerDiameter; }
			outer = _Ring_OuterDiameter;

			if (this._OuterDiameter != null)
			{ this._OuterDiameter.SetNominalLimits(inner, outer); }

		}

		/// <summary>
		/// Restricts the inner nominal to end at the outer nominal, or at the ring's outer bound
		/// when the outer diameter is disabled; the bottom stays at the ring's inner bound.
		/// </summary>
		private void UpdateInnerFromOuter()
		{
			decimal inner, outer;

			inner = _Ring_InnerDiameter;
			if (_OuterDiameter._Enabled)
			{ outer = _OuterDiameter._Nominal._PValue; }
			else
			{ outer = _Ring_OuterDiameter; }

			if (this._InnerDiameter != null)
			{ this._InnerDiameter.SetNominalLimits(inner, outer); }

		}

		/// <summary>
		/// Enabling or disabling the inner diameter changes which lower bound the outer nominal
		/// gets.
		/// </summary>
		private void Event_Inner_EnabledChanged(object sender, EventArgs e)
		{
			UpdateOuterFromInner();
		}

		private void Event_Inner_NominalChanged(object sender, EventArgs e)
		{
			UpdateOuterFromInner();
		}

		/// <summary>
		/// A change to the outer nominal moves the upper bound of the inner nominal.
		/// </summary>
		private void Event_Outer_NominalChanged(object sender, EventArgs e)
		{
			UpdateInnerFromOuter();
		}

		private void Event_Outer_EnabledChanged(object sender, EventArgs e)
		{
			UpdateInnerFromOuter();
		}

		/// <summary>
		/// Example: a sample count of 9 sets each continuity size max to 9/2 = 4 and the gap range
		/// to 0..8. A count of 1 gives max(1, 0) = 1 and a gap range of 0..0.
		/// </summary>
		private void Event_SampleCountChanged(object sender, EventArgs e)
		{
			if (_InnerDiameter != null) { _InnerDiameter._Continuity._ContinuitySizeRange._Projector._ImageInterval._Max._Value = Math.Max(1, (int)_SampleCount._PValue / 2); }
			if (_OuterDiameter != null) { _OuterDiameter._Continuity._ContinuitySizeRange._Projector._ImageInterval._Max._Value = Math.Max(1, (int)_SampleCount._PValue / 2); }
			if (_Width != null) { _Width._Continuity._ContinuitySizeRange._Projector._ImageInterval._Max._Value = Math.Max(1, (int)_SampleCount._PValue / 2); }
			if (_GapAllowance != null) { _GapAllowance._Projector.SetProjectedRange(0, _SampleCount._PValue - 1); }
		}
		#endregion
		#endregion

		#region Attaching to regions
		/// <summary>
		/// Example: an inner radius of 50 and a thickness of 20 give bounds 100..140 with width 20.
		/// The inner value and the inner value plus the thickness are doubled, while the thickness
		/// is used as is.
		/// </summary>
		private void GetLimitsFromRing(RingRegion ring)
		{
			int innerDiameter_px = ring._Ring._InnerRadiusValue;
			int thickness_px = ring._Ring._ThicknessValue;
			int inner_px = 2 * innerDiameter_px;
			int outer_px = 2 * (innerDiameter_px + thickness_px);
			_Ring_InnerDiameter = inner_px;
			_Ring_OuterDiameter = outer_px;
			_Ring_Width = thickness_px;
		}

		/// <summary>
		/// Polygons have no hole, so the inner bound is 0. Example: a ribbon width of 30 gives
		/// 0..60 with width 30.
		/// </summary>
		private void GetLimitsFromPolygon(PolygonRegion polygon)
		{
			int thickness_px = polygon._PolygonRibbonWidth._Value;
			_Ring_InnerDiameter = 0;
			_Ring_OuterDiameter = 2 * thickness_px;
			_Ring_Width = thickness_px;
		}

		/// <summary>
		/// Uses the larger camera dimension. Example: 640x480 gives 0..640 with width 320, and odd
		/// values are truncated by integer division.
		/// </summary>
		private void GetLimitsFromAdaptiveRegion(AdaptiveRegion adaptive)
		{
			int thickness_px = Math.Max(adaptive._CameraDimensions_pix.Width, adaptive._CameraDimensions_pix.Height);

			_Ring_InnerDiameter = 0;
			_Ring_OuterDiameter = thickness_px;
			_Ring_Width = thickness_px / 2;
		}

		/// <summary>
		/// Reads the bounds before subscribing, so the UpdateLimits call below already uses this
		/// ring's values.
		/// </summary>
		private void AttachRing(RingRegion ring)
		{
			GetLimitsFromRing(ring);
			ring._Ring.Callback += Event_Ring_CurrentValueChanged;
			// DetachRing also removes this handler twice, matching these two subscriptions.
			ring._Ring.Callback += Event_Ring_CurrentValueChanged;
			// Make changes
			UpdateLimits();
		}

		private void AttachPolygon(PolygonRegion polygon)
		{
			GetLimitsFromPolygon(polygon);
			polygon._PolygonRibbonWidth.Callback += Event_PolygonWidth_ValueChanged;
			// Make changes
			UpdateLimits();
		}

		/// <summary>
		/// No change event is subscribed, so the bounds are read once at attach time only.
		/// </summary>
		private void AttachAdaptiveRegion(AdaptiveRegion adaptiveRegion)
		{
			GetLimitsFromAdaptiveRegion(adaptiveRegion);
			// Make changes
			UpdateLimits();
		}

		/// <summary>
		/// Uses _ParentRegion, so it must run before DetachRegion clears that property.
		/// </summary>
		private void DetachRing()
		{
			RingRegion ring = _ParentRegion as RingRegion;
			if (ring == null) { return; }
			ring._Ring.Callback -= Event_Ring_CurrentValueChanged;
			ring._Ring.Callback -= Event_Ring_CurrentValueChanged;
		}

		private void DetachPolygon()
		{
			PolygonRegion polygon = _ParentRegion as PolygonRegion;
			if (polygon == null) { return; }
			polygon._PolygonRibbonWidth.Callback -= Event_PolygonWidth_ValueChanged;
		}

		private void DetachAdaptiveRegion()
		{
			AdaptiveRegion adaptive = this._ParentRegion as AdaptiveRegion;
			if (adaptive == null) { return; }
		}

		private void Event_Ring_CurrentValueChanged(object sender, EventArgs e)
		{
			UpdateLimits();
		}

		private void Event_PolygonWidth_ValueChanged(object sender, EventArgs e)
		{
			UpdateLimits();
		}

		private void Event_AdaptiveWidth_ValueChanged(object sender, EventArgs e)
		{
			UpdateLimits();
		}

		/// <summary>
		/// Null throws, attaching the already-attached region is a no-op, and attaching a different
		/// region while one is attached throws. Detach first to switch regions.
		/// </summary>
		public void AttachRegion(RegionsBase region)
		{
			if (region == null) { throw new ArgumentNullException(); }
			if (ReferenceEquals(region, _ParentRegion)) { return; }
			if (this._ParentRegion != null)
			{ throw new Misc.Exceptions.InvalidStateException("A different region is already attached. Please call DetachRegion first."); }

			// At this point _ParentRegion is still null, so the UpdateLimits call inside each
			// Attach method keeps the bounds just read instead of re-reading them from a parent.
			if (region is RingRegion)
			{ AttachRing((RingRegion)region); }
			else if (region is PolygonRegion)
			{ AttachPolygon((PolygonRegion)region); }
			else if (region is AdaptiveRegion)
			{ AttachAdaptiveRegion((AdaptiveRegion)region); }
			else
			{ throw new NotSupportedException(string.Format("Attaching a region of type {0} is not supported.", region.GetType())); }

			// Set only after the attach succeeds; an unsupported type throws first and leaves
			// nothing attached.
			_ParentRegion = region;

		}

		/// <summary>
		/// Safe to call with nothing attached. An unrecognized region type throws before
		/// _ParentRegion is cleared, so that region stays attached.
		/// </summary>
		public void DetachRegion()
		{
			if (_ParentRegion is RingRegion)
			{ DetachRing(); }
			else if (_ParentRegion is PolygonRegion)
			{ DetachPolygon(); }
			else if (_ParentRegion is AdaptiveRegion)
			{ DetachAdaptiveRegion(); }
			else if (_ParentRegion != null)
			{ throw new NotImplementedException(string.Format("Detaching a region of type {0} is not implemented.", _ParentRegion.GetType())); }


			_ParentRegion = null;
		}
		#endregion

		public override string ToString()
		{
			return "";
		}

		#region Notify Warnings Option implementation
		/// <summary>
		/// Passing false hides the inner tolerances of the average, min-max and continuity checks
		/// of all three dimensions, and passing true shows them.
		/// </summary>
		void INotifyWarningsOption.Notify(bool enabled)
		{
			this._InnerDiameter._Average._HideInnerTolerances = !enabled;
			this._InnerDiameter._MinMax._HideInnerTolerances = !enabled;
			this._InnerDiameter._Continuity._HideInnerTolerances = !enabled;

			this._OuterDiameter._Average._HideInnerTolerances = !enabled;
			this._OuterDiameter._MinMax._HideInnerTolerances = !enabled;
			this._OuterDiameter._Continuity._HideInnerTolerances = !enabled;

			this._Width._Average._HideInnerTolerances = !enabled;
			this._Width._MinMax._HideInnerTolerances = !enabled;
			this._Width._Continuity._HideInnerTolerances = !enabled;
		}
		#endregion

		/// <summary>
		/// Each dimension logs its own adjusted limits under its label. The sample count is logged
		/// here only when a limits file adjusted its serialized limits.
		/// </summary>
		public void LogAdjustedLimits(InspectionBase inspection)
		{
			this._InnerDiameter.LogAdjustedLimits("Inner", inspection);
			this._OuterDiameter.LogAdjustedLimits("Outer", inspection);
			this._Width.LogAdjustedLimits("Width", inspection);

			if (this._SampleCount._SerializedLimits._AdjustedByLimitsFile)
			{
				Log.writeDiagnostic(Msg.L("@Editable range of parameter 'SampleCount' of inspection {0} has been changed.", inspection));
				Log.writeDiagnostic(Msg.L("@New range [absolute min .. (apps min .. apps max) .. absolute max]: {0}", this._SampleCount._SerializedLimits));
			}
		}

		#region ISerializationHandler implementation

		/// <summary>
		/// ALERT: DO NOT USE! USE OnPreDeSerialization AND OnPostDeSerialization.
		/// </summary>
		void ISerializationHandler.OnPreSerialization()
		{
			((ISerializationHandler)_InnerDiameter).OnPreSerialization();
			((ISerializationHandler)_OuterDiameter).OnPreSerialization();
			((ISerializationHandler)_Width).OnPreSerialization();
			((ISerializationHandler)_SampleCount).OnPreSerialization();
		}

		/// <summary>
		/// ALERT: DO NOT USE! USE OnPreDeSerialization AND OnPostDeSerialization.
		/// </summary>
		void ISerializationHandler.OnPostSerialization()
		{
			((ISerializationHandler)_InnerDiameter).OnPostSerialization();
			((ISerializationHandler)_OuterDiameter).OnPostSerialization();
			((ISerializationHandler)_Width).OnPostSerialization();
			((ISerializationHandler)_SampleCount).OnPostSerialization();
		}

		/// <summary>
		/// Forwards to the three dimensions and the sample count; the gap allowance is not
		/// included.
		/// </summary>
		void ISerializationHandler.OnPreDeSerialization()
		{
			((ISerializationHandler)_InnerDiameter).OnPreDeSerialization();
			((ISerializationHandler)_OuterDiameter).OnPreDeSerialization();
			((ISerializationHandler)_Width).OnPreDeSerialization();
			((ISerializationHandler)_SampleCount).OnPreDeSerialization();
		}

		void ISerializationHandler.OnPostDeSerialization()
		{
			((ISerializationHandler)_InnerDiameter).OnPostDeSerialization();
			((ISerializationHandler)_OuterDiameter).OnPostDeSerialization();
			((ISerializationHandler)_Width).OnPostDeSerialization();
			((ISerializationHandler)_SampleCount).OnPostDeSerialization();
			// Deserialization can replace the part instances, so handlers are moved to the new
			// instances and the cross-limits are applied again.
			ReRegisterHandlers();
		}
		#endregion

		#region ICanSaveStateWithNotify implementation

		protected virtual void BeginSaveState()
		{ }

		protected virtual void EndSaveState()
		{ }

		/// <summary>
		/// Controls whether Verify runs.
		/// </summary>
		private bool m_insideRestoreState;
		protected virtual void BeginRestoreState()
		{
			m_insideRestoreState = true;
		}
		
		protected virtual void EndRestoreState()
		{
			m_insideRestoreState = false;
			// Checks the final state once, now that every part has been restored.
			Verify();
		}

		void ICanSaveStateWithNotify.BeginSave()
		{
			// Runs before the parts, while EndSave runs the parts first and then EndSaveState, so
			// the set brackets its children.
			BeginSaveState();
			((ICanSaveStateWithNotify)_InnerDiameter).BeginSave();
			((ICanSaveStateWithNotify)_OuterDiameter).BeginSave();
			((ICanSaveStateWithNotify)_Width).BeginSave();
		}

		void ICanSaveStateWithNotify.EndSave()
		{
			((ICanSaveStateWithNotify)_InnerDiameter).EndSave();
			((ICanSaveStateWithNotify)_OuterDiameter).EndSave();
			((ICanSaveStateWithNotify)_Width).EndSave();
			EndSaveState();
		}

		void ICanSaveStateWithNotify.BeginRestore()
		{
			// Sets m_insideRestoreState before the children begin restoring.
			BeginRestoreState();
			((ICanSaveStateWithNotify)_InnerDiameter).BeginRestore();
			((ICanSaveStateWithNotify)_OuterDiameter).BeginRestore();
			((ICanSaveStateWithNotify)_Width).BeginRestore();
		}

		void ICanSaveStateWithNotify.EndRestore()
		{
			((ICanSaveStateWithNotify)_InnerDiameter).EndRestore();
			((ICanSaveStateWithNotify)_OuterDiameter).EndRestore();
			((ICanSaveStateWithNotify)_Width).EndRestore();
			// Runs after the children finish, so the Verify inside sees their final state.
			EndRestoreState();
		}
		#endregion

		#region ICanSaveState implementation
		/// <summary>
		/// Produces eight child states in a fixed order: inner, outer, width, sample count, gap
		/// allowance, and then the three ring bounds. restoreState reads them back by position in
		/// the same order.
		/// </summary>
		SavedState ICanSaveState.saveState(SavedState.Mode mode)
		{
			SavedState inner = ((ICanSaveState)_InnerDiameter).saveState(mode);
			SavedState outer = ((ICanSaveState)_OuterDiameter).saveState(mode);
			SavedState width = ((ICanSaveState)_Width).saveState(mode);
			SavedState sampleCount = ((ICanSaveState)_SampleCount).saveState(mode);
			SavedState gapAllowance = ((ICanSaveState)_GapAllowance).saveState(mode);

			SavedState<decimal> sInner = new SavedState<decimal>(this._Ring_InnerDiameter, null, null, mode);
			SavedState<decimal> sOuter = new SavedState<decimal>(this._Ring_OuterDiameter, null, null, mode);
			SavedState<decimal> sWidth = new SavedState<decimal>(this._Ring_Width, null, null, mode);

			List<SavedState> subStates = new List<SavedState>() { inner, outer, width, 
																  sampleCount, gapAllowance,
																  sInner, sOuter, sWidth};
			// The set itself has no instance value; everything it holds is in the child list.
			return new SavedState<MeasurementDimensionSet>(null, null, subStates, mode);
		}

		/// <summary>
		/// Any change to the order or count of child states must be mirrored in saveState.
		/// </summary>
		void ICanSaveState.restoreState(SavedState state)
		{
			var sTypedState = (SavedState<MeasurementDimensionSet>)state;
			int i = 0;

			((ICanSaveState)_InnerDiameter).restoreState(sTypedState._ChildStates[i++]);
			((ICanSaveState)_OuterDiameter).restoreState(sTypedState._ChildStates[i++]);
			((ICanSaveState)_Width).restoreState(sTypedState._ChildStates[i++]);
			((ICanSaveState)_SampleCount).restoreState(sTypedState._ChildStates[i++]);
			((ICanSaveState)_GapAllowance).restoreState(sTypedState._ChildStates[i++]);
			// The ring bounds are unwrapped directly rather than passed to a part.
			_Ring_InnerDiameter = ((SavedState<decimal>)sTypedState._ChildStates[i++])._InstanceState;
			_Ring_OuterDiameter = ((SavedState<decimal>)sTypedState._ChildStates[i++])._InstanceState;
			_Ring_Width = ((SavedState<decimal>)sTypedState._ChildStates[i++])._InstanceState;

			// With a ring or polygon attached, UpdateLimits reads the bounds from the region
			// again, replacing the restored values. Between BeginRestore and EndRestore, its
			// Verify step returns early.
			UpdateLimits();
		}
		#endregion
		#region IHasStateSignature implementation
		/// <summary>
		/// Every entry uses the same level that was passed in, and the region bounds are part of
		/// the signature along with the five parts.
		/// </summary>
		void IHasStateSignature.AddSignature(int level, SignatureBuilder sigBuild)
		{
			sigBuild.addElement(level, "_InnerDiameter", this._InnerDiameter);
			sigBuild.addElement(level, "_OuterDiameter", this._OuterDiameter);
			sigBuild.addElement(level, "_Width", this._Width);
			sigBuild.addElement(level, "_SampleCount", this._SampleCount);
			sigBuild.addElement(level, "_GapAllowance", this._GapAllowance);
			sigBuild.addElement(level, "_RingInnerDiameter", this._Ring_InnerDiameter);
			sigBuild.addElement(level, "_RingOuterDiameter", this._Ring_OuterDiameter);
			sigBuild.addElement(level, "_RingWidth", this._Ring_Width);
			// The ID of the parent region is part of the signature when a region is attached.
			if (this._ParentRegion != null)
			{ sigBuild.addElement(level, "ParentRegionID", this._ParentRegion._UniqueID); }
		}
		#endregion
	}
}

/*
 * Defines inspection parameter atoms: limit ranges, mode enums, buttons, a string selection list
 * and a flag. Each class passes its own type to PARLibraryElement.initStatic in its static
 * constructor, and sends its public serialized property to the base storage (_Value,
 * _InternalValue or _InternalButton). The limited-number atoms derive default absolute bounds from
 * the owner's sensor size through SensorHelper, and pick a limits file name per camera dimension.
 * The distance-range and template-radius atoms build their value in CreateDefaults only when none
 * is present, and then call the base last. Copy constructors forward src to the base and add no
 * state of their own.
 */
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using LimitsLib.Constraints;
using LimitsLib.Constraints2;
using Misc.Attributes;
using Misc.File;
using static Logging.Log;
using ParameterLib;
using PSerialization;
using SmartPropertyGridExtendedLib.Attributes;
using System;
using System.Drawing;
using PSerialization.Attributes;
using Misc;
namespace ParameterLibrary
{
	/// <summary>
	/// Tolerance interval with a nominal for the locking ring distance. Its default bounds, nominal
	/// and tolerances all scale with the owner's camera size.
	/// </summary>
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_LRR_DistanceRange : PARAtom_ToleranceIntervalWithNominal2<PARCOMPANION_LRR_DistanceRange>
	{
		/// <summary>
		/// Fixed lower bound, used whatever the sensor size is.
		/// </summary>
		private const decimal m_defaultAbsoluteMin = 10;

		/// <summary>
		/// Base name only; MakeFileName combines it with the camera dimensions, so sensors of
		/// different sizes get different limits file names.
		/// </summary>
		static FileName s_limitsFileName = "LockingRingDistanceLimits";

		static PAR_LRR_DistanceRange()
		{
			PARLibraryElement.initStatic(typeof(PAR_LRR_DistanceRange));
		}

		protected override FileName _LimitsFileName
		{
			get { return SensorHelper.MakeFileName(s_limitsFileName, _Owner._CameraDimensions_pix); }
		}

		protected override decimal _DefaultAbsoluteMin
		{
			get { return GetDefaultAbsoluteMin(SensorHelper.Size(_Owner)); }
		}

		/// <summary>
		/// Takes a size to match GetDefaultAbsoluteMax, but ignores it and returns 10.
		/// </summary>
		static private decimal GetDefaultAbsoluteMin(Size cameraDimensions_pix)
		{
			return m_defaultAbsoluteMin;
		}

		protected override decimal _DefaultAbsoluteMax
		{
			get { return GetDefaultAbsoluteMax(SensorHelper.Size(_Owner)); }
		}

		/// <summary>
		/// Upper bound is the larger sensor side, for example 1280 for a 1280x1024 sensor.
		/// </summary>
		static private decimal GetDefaultAbsoluteMax(Size CameraDimensions)
		{
			return Math.Max(CameraDimensions.Width, CameraDimensions.Height);
		}

		/// <summary>
		/// Builds the default interval from the sensor size. For 1280x1024: the nominal is 640, the
		/// outer tolerance is ±639 (range 1 to 1279) and the inner tolerance is ±511.2 (range 128.8
		/// to 1151.2).
		/// </summary>
		static private ToleranceIntervalWithNominal2_WithRetroSpec CreateDistance(Size CameraDimensions)
		{
			// Projector over the absolute range [10, larger side], typed as Int32. Its image
			// interval supplies the apps range below.
			IntervalProjector projector = new IntervalProjector(typeof(Int32), GetDefaultAbsoluteMin(CameraDimensions), GetDefaultAbsoluteMax(CameraDimensions), false);

			double lockingRingRadialPosition = (double)GetDefaultAbsoluteMax(CameraDimensions) / 2.0;

			// Subtracting 1 keeps the outer lower limit at 1 rather than 0 (640 - 639 = 1).
			double distanceOuterFromNominal = lockingRingRadialPosition - 1;

			// Inner band is 80% of the outer band, so it always sits inside it.
			double distanceInnerFromNominal = distanceOuterFromNominal * 0.8;

			ToleranceIntervalWithNominal2_WithRetroSpec.Defaults defaults = new ToleranceIntervalWithNominal2_WithRetroSpec.Defaults()
			{
				Apps_Min = (decimal)projector._ImageInterval._Min,
				Apps_Max = (decimal)projector._ImageInterval._Max,
				LowerTol_Outer = (decimal)-distanceOuterFromNominal,
				UpperTol_Outer = (decimal)distanceOuterFromNominal,
				LowerTol_Inner = (decimal)-distanceInnerFromNominal,
				UpperTol_Inner = (decimal)distanceInnerFromNominal,
				Nominal = (decimal)lockingRingRadialPosition,
				Symmetry = ToleranceSymmetry.IndependentTolerances
			};
			// Aligns the projected range with the apps range just taken from the projector's image
			// interval.
			projector.SetProjectedRange(defaults.Apps_Min, defaults.Apps_Max);

			// The value itself is typed Double, although the projector was built for Int32.
			return new ToleranceIntervalWithNominal2_WithRetroSpec(defaults, projector, typeof(Double));
		}

		[PSerializedAs("LockingRingDistanceLimits")]
		[PSerializable]
		public ToleranceIntervalWithNominal2_WithRetroSpec _LockingRingDistanceLimits
		{
			get { return m_lockingRingDistanceLimits; }
			set { m_lockingRingDistanceLimits = value; }
		}

		/// <summary>
		/// Gives the base class read and write access to the same backing field as the serialized
		/// property.
		/// </summary>
		protected override ToleranceIntervalWithNominal2_WithRetroSpec _InternalValue
		{
			get { return _LockingRingDistanceLimits; }
			set { _LockingRingDistanceLimits = value; }
		}

		ToleranceIntervalWithNominal2_WithRetroSpec m_lockingRingDistanceLimits;

		public PAR_LRR_DistanceRange()
		{

		}

		public PAR_LRR_DistanceRange(PAR_LRR_DistanceRange src)
			: base(src)
		{

		}

		/// <summary>
		/// Reads _Owner._CameraDimensions_pix, so the owner must be set before this is called.
		/// </summary>
		public override void CreateDefaults(ref LogEntryList msgs)
		{
			// Only fills a missing value, so a deserialized or copied interval is kept unchanged.
			if (m_lockingRingDistanceLimits == null)
				m_lockingRingDistanceLimits = CreateDistance(_Owner._CameraDimensions_pix);

			// Must be called at the end of CreateDefaults to certify all object has been initialized first
			base.CreateDefaults(ref msgs);
		}

	}

	//---------------------------------------------------------------------------------------------------
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_LRR_LearnSettingsButton : PARAtom_Button<PARCOMPANION_LRR_LearnSettingsButton>
	{
		/// <summary>
		/// Button atom. The label comes from CommandButtonAppearance, and the state lives in the
		/// base _InternalButton.
		/// </summary>
		static PAR_LRR_LearnSettingsButton()
		{
			PARLibraryElement.initStatic(typeof(PAR_LRR_LearnSettingsButton));
		}

		/// <summary>
		/// Serialized under the name LearnSettingsButton; both accessors pass straight through to
		/// the base button.
		/// </summary>
		[PSerializedAs("LearnSettingsButton")]
		[PSerializable]
		[CommandButtonAppearance("`Learn Settings")]
		public override ButtonProperty _Button
		{
			get { return _InternalButton; }
			set { _InternalButton = value; }
		}

		public PAR_LRR_LearnSettingsButton()
		{

		}

		public PAR_LRR_LearnSettingsButton(PAR_LRR_LearnSettingsButton src)
			: base(src)
		{

		}
	}


	/// <summary>
	/// Enum-valued atom for the FReg feature mode, defaulting to eNormal.
	/// </summary>
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_FReg_Mode : PARAtomSimpleValue<PARCOMPANION_FReg_Mode, RemoteClassLib.InspectionUpdateCommands.FReg_FeatureMode>
	{
		static PAR_FReg_Mode()
		{
			PARLibraryElement.initStatic(typeof(PAR_FReg_Mode));
		}

		/// <summary>
		/// Compares with plain enum equality.
		/// </summary>
		protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.FReg_FeatureMode rhs)
		{
			return _Value == rhs;
		}

		[PSerializedAs("FeatureMode")]
		[PSerializable]
		[LocalizedCategory(3789, 0, "@Setup")]
		public RemoteClassLib.InspectionUpdateCommands.FReg_FeatureMode _FeatureMode
		{
			get { return _Value; }
			set { _Value = value; }
		}

		/// <summary>
		/// A new instance starts at eNormal. The copy constructor sets nothing here and leaves the
		/// value to the base copy.
		/// </summary>
		public PAR_FReg_Mode()
			: base()
		{
			_Value = RemoteClassLib.InspectionUpdateCommands.FReg_FeatureMode.eNormal;
		}

		public PAR_FReg_Mode(PAR_FReg_Mode src)
			: base(src)
		{

		}
	}

	/// <summary>
	/// Same pattern as PAR_FReg_Mode, but for FD_FeatureMode. Both serialize their property under
	/// the name FeatureMode.
	/// </summary>
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_FD_FeatureMode : PARAtomSimpleValue<PARCOMPANION_FD_FeatureMode, RemoteClassLib.InspectionUpdateCommands.FD_FeatureMode>
	{
		static PAR_FD_FeatureMode()
		{
			PARLibraryElement.initStatic(typeof(PAR_FD_FeatureMode));
		}

		protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.FD_FeatureMode rhs)
		{
			return _Value == rhs;
		}

		[LocalizedCategory(3789, 0, "@Setup")]
		[PSerializable]
		[PSerializedAs("FeatureMode")]
		public RemoteClassLib.InspectionUpdateCommands.FD_FeatureMode _FeatureMode
		{
			get { return _Value; }
			set { _Value = value; }
		}

		public PAR_FD_FeatureMode()
			: base()
		{
			_Value = RemoteClassLib.InspectionUpdateCommands.FD_FeatureMode.eNormal;
		}

		public PAR_FD_FeatureMode(PAR_FD_FeatureMode src)
			: base(src)
		{

		}
	}

	/// <summary>
	/// Double-valued limited number bounded to [0, 2], with a default value of 1.
	/// </summary>
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_TE_DeviationPower : PARAtom_LimitedNumber<PARCOMPANION_DeviationPower, Double>
	{
		private const decimal m_defaultAbsoluteMin = 0;
		private const decimal m_defaultAbsoluteMax = 2;

		static private readonly FileName s_limitsFileName = "DeviationPower";

		static PAR_TE_DeviationPower()
		{
			PARLibraryElement.initStatic(typeof(PAR_TE_DeviationPower));
		}

		/// <summary>
		/// Limits file name depends on the camera dimensions, even though the bounds below do not.
		/// </summary>
		protected override FileName _LimitsFileName
		{
			get { return SensorHelper.MakeFileName(s_limitsFileName, _Owner._CameraDimensions_pix); }
		}

		/// <summary>
		/// Returns the literal 0 rather than the constant m_defaultAbsoluteMin. Both hold the same
		/// value, so changing one alone would make them disagree.
		/// </summary>
		protected override decimal _DefaultAbsoluteMin
		{
			get { return 0; }
		}

		protected override decimal _DefaultAbsoluteMax
		{
			get { return 2; }
		}

		#region m_deviationPower

		/// <summary>
		/// Starts from MakeGarbage defaults, then overwrites every bound and the value. Absolute
		/// and apps ranges are both [0, 2], and the value is 1. This class has no CreateDefaults
		/// override, so this initializer supplies the default.
		/// </summary>
		private LimitedNumber2 m_deviationPower = Misc.Delegates.Init.Type<LimitedNumber2>(() => new LimitedNumber2(new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage()) { _AbsoluteMin = 0, _AbsoluteMax = 2, _AppsMin = 0, _AppsMax = 2, _Value = 1 }, typeof(Double)));

		[PSerializedAs("DeviationPower")]
		[PSerializable]
		public LimitedNumber2 _DeviationPower
		{
			get { return m_deviationPower; }
			set { m_deviationPower = value; }
		}

		protected override LimitedNumber2 _InternalValue
		{
			get { return _DeviationPower; }
			set { _DeviationPower = value; }
		}

		#endregion m_deviationPower

		public PAR_TE_DeviationPower()
		{

		}

		public PAR_TE_DeviationPower(PAR_TE_DeviationPower src)
			: base(src)
		{

		}
	}

	/// <summary>Button to kick off the creating of a new template name.</summary>
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_TE_CreateTemplateName : PARAtom_Button<PARCOMPANION_TE_CreateTemplateName>
	{
		static PAR_TE_CreateTemplateName()
		{
			PARLibraryElement.initStatic(typeof(PAR_TE_CreateTemplateName));
		}

		/// <summary>
		/// Unlike the Learn Settings button, this property carries no PSerializable or
		/// PSerializedAs attribute.
		/// </summary>
		[CommandButtonAppearance("`New Template Name")]
		public override ButtonProperty _Button
		{
			get { return _InternalButton; }
			set { _InternalButton = value; }
		}

		public PAR_TE_CreateTemplateName()
		{

		}

		public PAR_TE_CreateTemplateName(PAR_TE_CreateTemplateName src)
			: base(src)
		{

		}
	}
    
	/// <summary>
	/// Selectable list of template names stored as strings.
	/// </summary>
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_TE_TemplateSelectionList : PARAtomSelectableList<PARCOMPANION_TE_TemplateSelectionList, String>
	{
		static PAR_TE_TemplateSelectionList()
		{
			PARLibraryElement.initStatic(typeof(PAR_TE_TemplateSelectionList));
		}

		/// <summary>
		/// String.Equals is ordinal and case-sensitive, and two nulls compare equal.
		/// </summary>
		protected override bool ItemValueEquals(String lhs, String rhs)
		{
			return String.Equals(lhs, rhs);
		}

		[PSerializable]
		[PSerializedAs("TemplateSelectionList")]
		public Misc.Collections.SelectableList<String> _TemplateSelectionList
		{
			get { return _Value; }
			set { _Value = value; }
		}

		public PAR_TE_TemplateSelectionList()
		{

		}

		public PAR_TE_TemplateSelectionList(PAR_TE_TemplateSelectionList src)
			: base(src)
		{

		}
	}
        
	#region Template radius and recenter configuration

	/// <summary>
	/// Integer radius of the template region. Its bounds run from 10 to a sensor-dependent maximum
	/// given by SensorHelper.MinDim.
	/// </summary>
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
	public class PAR_TemplateRegionRadius : PARAtom_LimitedNumber<PARCOMPANION_TemplateRegionRadius, int>
	{
		static private readonly FileName s_limitsFileName = "TemplateRegionRadius";

		static PAR_TemplateRegionRadius()
		{
			PARLibraryElement.initStatic(typeof(PAR_TemplateRegionRadius));
		}

		protected override FileName _LimitsFileName
		{
			get { return SensorHelper.MakeFileName(s_limitsFileName, _Owner._CameraDimensions_pix); }
		}

		protected override decimal _DefaultAbsoluteMin
		{
			get { return GetDefaultAbsoluteMin(SensorHelper.Size(_Owner)); }
		}

		/// <summary>
		/// Ignores the sensor size and always returns 10.
		/// </summary>
		static private decimal GetDefaultAbsoluteMin(Size cameraDimensions_pix)
		{
			return 10;
		}

		protected override decimal _DefaultAbsoluteMax
		{
			get { return GetDefaultAbsoluteMax(SensorHelper.Size(_Owner)); }
		}

		static private decimal GetDefaultAbsoluteMax(Size cameraDimensions_pix)
		{
			return SensorHelper.MinDim(cameraDimensions_pix);
		}

		/// <summary>
		/// Despite its name, this builds the default radius. Both absolute and apps ranges are [10,
		/// MinDim], and the value is half the maximum, so a maximum of 1024 gives 512. The halving
		/// is decimal, so an odd maximum gives a fractional value.
		/// </summary>
		private static LimitedNumber2 CreateTemplateCenterX(Size cameraDimensions_pix)
		{
			ParameterScalarDefaults def = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage());
			def._AbsoluteMin = GetDefaultAbsoluteMin(cameraDimensions_pix);
			def._AbsoluteMax = GetDefaultAbsoluteMax(cameraDimensions_pix);
			def._AppsMin = def._AbsoluteMin;
			def._AppsMax = def._AbsoluteMax;
			def._Value = def._AbsoluteMax / 2;
			return new LimitedNumber2(def, typeof(Int32));
		}

		#region private LimitedNumber2 m_templateRegionRadius

		/// <summary>
		/// Grouped under the Template category and shown as an optional view root in the property
		/// grid.
		/// </summary>
		[PSerializable]
		[PSerializedAs("TemplateRegionRadius")]
		[LocalizedCategory(3254, 1, "@Template")]
		[SmartPropertyGridExtendedLib.Attributes.OptionalViewRoot("@Template")]
		public LimitedNumber2 _TemplateRegionRadius
		{
			get { return m_templateRegionRadius; }
			set { m_templateRegionRadius = value; }
		}

		protected override LimitedNumber2 _InternalValue
		{
			get { return _TemplateRegionRadius; }
			set { _TemplateRegionRadius = value; }
		}
        LimitedNumber2 m_templateRegionRadius;
		#endregion private LimitedNumber2 m_templateRegionRadius

		public PAR_TemplateRegionRadius()
		{

		}

		public PAR_TemplateRegionRadius(PAR_TemplateRegionRadius src)
			: base(src)
		{

		}
        
		/// <summary>
		/// Same pattern as the distance range: a value is built only when it is missing, and it
		/// uses the owner's camera dimensions.
		/// </summary>
		public override void CreateDefaults(ref LogEntryList msgs)
		{
			if (m_templateRegionRadius == null)
				m_templateRegionRadius = CreateTemplateCenterX(_Owner._CameraDimensions_pix);

			// Must be called at the end of CreateDefaults to certify all object has been initialized first
			base.CreateDefaults(ref msgs);
		}
    }

	#endregion Template center x and y configuration

	/// <summary>
	/// Containment and serialization are limited to the LightMeter algorithm, not to any
	/// InspectionBase.
	/// </summary>
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.LightMeter))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.LightMeter))]
	public class PAR_LM_KeepLightingArrayRatio : PARAtomSimpleValue<PARCOMPANION_LM_KeepLightingArrayRatio, Boolean>
	{
		static PAR_LM_KeepLightingArrayRatio()
		{
			PARLibraryElement.initStatic(typeof(PAR_LM_KeepLightingArrayRatio));
		}

		protected override bool ValueEquals(bool rhs)
		{
			return _Value == rhs;
		}

		/// <summary>
		/// Boolean flag serialized as KeepLightingArrayRatio.
		/// </summary>
		[PSerializedAs("KeepLightingArrayRatio")]
		[PSerializable]
		public Boolean _BValue
		{
			get { return _Value; }
			set { _Value = value; }
		}

		public PAR_LM_KeepLightingArrayRatio()
			: base()
		{
			// A new instance defaults to true. Copies take the value from the base copy
			// constructor instead.
			_Value = true;
		}

		public PAR_LM_KeepLightingArrayRatio(PAR_LM_KeepLightingArrayRatio src)
			: base(src)
		{

		}
	}
}//namespace ParameterLibrary

/*
 * Declares the parameters of a PD inspection: one integer defect-size limit with retro-spec
 * behaviour, five command buttons, and four boolean display flags. Each class has a parameterless
 * constructor, a copy constructor that hands the source to its base class, and a static
 * constructor that passes its own type to initStatic. The attributes tie serialization and
 * containment inheritance to being held by a PARGroup or an InspectionBase. Each class stores its
 * value in a base-class member and exposes it again as a named, serialized property.
 */
using System;
using System.Drawing;
using InspectionManagerLib.Limits;
using PSerialization.Attributes;
using Misc.Delegates;
using Misc.File;
using Misc.Reflection;
using Selmerix.Localization;
using ParameterLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
	[PSerializableIfContainedByAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	[ContainmentInheritableAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	public class PAR_PD_DefectSize : PARAtom_ScalarLimitsWithRetroSpec<PARCOMPANION_PD_DefectSize, int>
	{
		/// <summary>
		/// Returned through _LimitsFileName as the name of this parameter's limits file.
		/// </summary>
		private static readonly FileName s_limitsFileName = (FileName) "PD_DefectSize";

		/// <summary>
		/// The absolute range is 1 to 10000. Both the absolute bounds and the apps bounds below
		/// start at this range.
		/// </summary>
		private static readonly decimal m_defaultAbsoluteMin = 1;
		private static readonly decimal m_defaultAbsoluteMax = 10000;
		/// <summary>
		/// The error default of 20 becomes _High and the warning default of 10 becomes _Low. Both
		/// lie inside the 1 to 10000 range.
		/// </summary>
		private static readonly decimal m_defaultAbsoluteDefault_Error = 20;
		private static readonly decimal m_defaultAbsoluteDefault_Warning = 10;

		protected override FileName _LimitsFileName
		{
			get { return s_limitsFileName; }
		}

		protected override decimal _DefaultAbsoluteMin
		{
			get { return m_defaultAbsoluteMin; }
		}

		protected override decimal _DefaultAbsoluteMax
		{
			get { return m_defaultAbsoluteMax; }
		}

		/// <summary>
		/// Serialized under the name "DefectSize". The base class reaches the same field through
		/// _InternalValue, so both views share one limits object.
		/// </summary>
		[PSerializedAs("DefectSize")]
		[PSerializable]
		public InspectionManagerLib.Limits.ScalarLimits2.WithRetroSpec _DefectSize
		{
			get { return m_defectSize; }
			set { m_defectSize = value; }
		}

		protected override InspectionManagerLib.Limits.ScalarLimits2.WithRetroSpec _InternalValue
		{
			get { return _DefectSize; }
			set { _DefectSize = value; }
		}

		/// <summary>
		/// The defaults object is created from MakeGarbage, and its object initializer then sets
		/// the absolute bounds, the apps bounds and the two thresholds. The object is passed with
		/// RetroLimitsMode.BelowLimitGood and typeof(int), which matches the int type argument of
		/// the base class. The construction is handed to Init.Type as a lambda.
		/// </summary>
		InspectionManagerLib.Limits.ScalarLimits2.WithRetroSpec m_defectSize = Init.Type<InspectionManagerLib.Limits.ScalarLimits2.WithRetroSpec>(
			() => new InspectionManagerLib.Limits.ScalarLimits2.WithRetroSpec(
					new InspectionManagerLib.Limits.ParameterScalarLimitsDefaults(InspectionManagerLib.Limits.ParameterScalarLimitsDefaults.MakeGarbage())
					{
						_AbsoluteMin = m_defaultAbsoluteMin,
						_AbsoluteMax = m_defaultAbsoluteMax,
						_AppsMin = m_defaultAbsoluteMin,
						_AppsMax = m_defaultAbsoluteMax,
						_Low = m_defaultAbsoluteDefault_Warning,
						_High = m_defaultAbsoluteDefault_Error,
					},
					RetroLimitsMode.BelowLimitGood,
					typeof(int)
				));

		/// <summary>
		/// Leaves the value to the field initializer above.
		/// </summary>
		public PAR_PD_DefectSize()
		{
		}

		public PAR_PD_DefectSize(PAR_PD_DefectSize src)
			: base(src)
		{
		}

		/// <summary>
		/// Each class's static constructor passes its own type to initStatic once, before the type
		/// is first used.
		/// </summary>
		static PAR_PD_DefectSize()
		{
			initStatic(typeof (PAR_PD_DefectSize));
		}
	}

	/// <summary>
	/// Every button class has the same shape. _Button forwards to the inherited _InternalButton,
	/// and the override exists so that a CommandButtonAppearance attribute with that button's
	/// caption can be attached.
	/// </summary>
	[ContainmentInheritableAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	public class PAR_PD_LearnNormalPattern : PARAtom_Button<PARCOMPANION_PD_LearnNormalPattern>
	{
		[CommandButtonAppearance("`Learn Normal Pattern")]
		public override ButtonProperty _Button
		{
			get { return this._InternalButton; }
			set { this._InternalButton = value; }
		}

		public PAR_PD_LearnNormalPattern()
		{
		}

		public PAR_PD_LearnNormalPattern(PAR_PD_LearnNormalPattern src)
			: base(src)
		{
		}

		static PAR_PD_LearnNormalPattern()
		{
			initStatic(typeof (PAR_PD_LearnNormalPattern));
		}
	}

	[ContainmentInheritableAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	public class PAR_PD_ShowTemplateMean : PARAtom_Button<PARCOMPANION_PD_ShowTemplateMean>
	{
		[CommandButtonAppearance("`Show Mean Template")]
		public override ButtonProperty _Button
		{
			get { return this._InternalButton; }
			set { this._InternalButton = value; }
		}

		public PAR_PD_ShowTemplateMean()
		{
		}

		public PAR_PD_ShowTemplateMean(PAR_PD_ShowTemplateMean src)
			: base(src)
		{
		}

		static PAR_PD_ShowTemplateMean()
		{
			initStatic(typeof (PAR_PD_ShowTemplateMean));
		}
	}

	[ContainmentInheritableAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	public class PAR_PD_ShowTemplateDeviation : PARAtom_Button<PARCOMPANION_PD_ShowTemplateDeviation>
	{
		[CommandButtonAppearance("`Show Deviation Template")]
		public override ButtonProperty _Button
		{
			get { return this._InternalButton; }
			set { this._InternalButton = value; }
		}

		public PAR_PD_ShowTemplateDeviation()
		{
		}

		public PAR_PD_ShowTemplateDeviation(PAR_PD_ShowTemplateDeviation src)
			: base(src)
		{
		}

		static PAR_PD_ShowTemplateDeviation()
		{
			initStatic(typeof (PAR_PD_ShowTemplateDeviation));
		}
	}

	[ContainmentInheritableAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	public class PAR_PD_ShowImageDifference : PARAtom_Button<PARCOMPANION_PD_ShowImageDifference>
	{
		[CommandButtonAppearance("`Show Image Difference")]
		public override ButtonProperty _Button
		{
			get { return this._InternalButton; }
			set { this._InternalButton = value; }
		}

		public PAR_PD_ShowImageDifference()
		{
		}

		public PAR_PD_ShowImageDifference(PAR_PD_ShowImageDifference src)
			: base(src)
		{
		}

		static PAR_PD_ShowImageDifference()
		{
			initStatic(typeof (PAR_PD_ShowImageDifference));
		}
	}

	[ContainmentInheritableAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	public class PAR_PD_ShowImageResults : PARAtom_Button<PARCOMPANION_PD_ShowImageResults>
	{
		[CommandButtonAppearance("`Show Image Results")]
		public override ButtonProperty _Button
		{
			get { return this._InternalButton; }
			set { this._InternalButton = value; }
		}

		public PAR_PD_ShowImageResults()
		{
		}

		public PAR_PD_ShowImageResults(PAR_PD_ShowImageResults src)
			: base(src)
		{
		}

		static PAR_PD_ShowImageResults()
		{
			initStatic(typeof (PAR_PD_ShowImageResults));
		}
	}

	[PSerializableIfContainedByAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	[ContainmentInheritableAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	public class PAR_PD_ShowDefectData : PARAtomSimpleValue<PARCOMPANION_PD_ShowDefectData, Boolean>
	{
		/// <summary>
		/// Plain equality on the bool, used by the base class to compare against the stored _Value.
		/// </summary>
		protected override bool ValueEquals(bool rhs)
		{
			return this._Value == rhs;
		}

		/// <summary>
		/// Serialized under the name "ShowDefectData", as a view onto the inherited _Value.
		/// </summary>
		[PSerializedAs("ShowDefectData")]
		[PSerializable]
		public bool _ShowDefectData
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		/// <summary>
		/// Starts false. The other three boolean flags in this file start true.
		/// </summary>
		public PAR_PD_ShowDefectData()
		{
			this._Value = false;
		}

		public PAR_PD_ShowDefectData(PAR_PD_ShowDefectData src)
			: base(src)
		{
		}

		static PAR_PD_ShowDefectData()
		{
			initStatic(typeof (PAR_PD_ShowDefectData));
		}
	}

	[PSerializableIfContainedByAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	[ContainmentInheritableAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	public class PAR_PD_ShowOnlyFailingDefects : PARAtomSimpleValue<PARCOMPANION_PD_ShowOnlyFailingDefects, Boolean>
	{
		protected override bool ValueEquals(bool rhs)
		{
			return this._Value == rhs;
		}

		/// <summary>
		/// Serialized under the name "ShowOnlyFailingDefects", backed by _Value.
		/// </summary>
		[PSerializedAs("ShowOnlyFailingDefects")]
		[PSerializable]
		public bool _ShowOnlyFailingDefects
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		/// <summary>
		/// Starts true.
		/// </summary>
		public PAR_PD_ShowOnlyFailingDefects()
		{
			this._Value = true;
		}

		public PAR_PD_ShowOnlyFailingDefects(PAR_PD_ShowOnlyFailingDefects src)
			: base(src)
		{
		}

		static PAR_PD_ShowOnlyFailingDefects()
		{
			initStatic(typeof (PAR_PD_ShowOnlyFailingDefects));
		}
	}

	[PSerializableIfContainedByAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	[ContainmentInheritableAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	public class PAR_PD_CircleDefects : PARAtomSimpleValue<PARCOMPANION_PD_CircleDefects, Boolean>
	{
		protected override bool ValueEquals(bool rhs)
		{
			return this._Value == rhs;
		}

		/// <summary>
		/// Serialized under the name "CircleDefects", backed by _Value.
		/// </summary>
		[PSerializedAs("CircleDefects")]
		[PSerializable]
		public bool _CircleDefects
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		/// <summary>
		/// Starts true.
		/// </summary>
		public PAR_PD_CircleDefects()
		{
			this._Value = true;
		}

		public PAR_PD_CircleDefects(PAR_PD_CircleDefects src)
			: base(src)
		{
		}

		static PAR_PD_CircleDefects()
		{
			initStatic(typeof (PAR_PD_CircleDefects));
		}
	}

	/// <summary>
	/// Carries the same two attributes as the other flags, listed in the other order.
	/// </summary>
	[ContainmentInheritableAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedByAttribute(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
	public class PAR_PD_ShowInspectionROI : PARAtomSimpleValue<PARCOMPANION_PD_ShowInspectionROI, Boolean>
	{
		protected override bool ValueEquals(bool rhs)
		{
			return this._Value == rhs;
		}

		/// <summary>
		/// Serialized under the name "ShowInspectionROI", backed by _Value.
		/// </summary>
		[PSerializedAs("ShowInspectionROI")]
		[PSerializable]
		public bool _ShowInspectionROI
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		/// <summary>
		/// Starts true.
		/// </summary>
		public PAR_PD_ShowInspectionROI()
		{
			this._Value = true;
		}

		public PAR_PD_ShowInspectionROI(PAR_PD_ShowInspectionROI src)
			: base(src)
		{
		}

		static PAR_PD_ShowInspectionROI()
		{
			initStatic(typeof (PAR_PD_ShowInspectionROI));
		}
	}
}

/*
 * Integer parameter for the expected count of patterns to find, limited to 0 through 20 with a
 * default of 1. Limits are read from the HPR_ExpectedPatternsToFind limits file. The base class
 * reaches the value through _InternalValue. Notify_UsingBestMatch lets callers hide the parameter
 * while best match is in use.
 */
using System;
using System.Drawing.Design;
using Misc.File;
using Misc.Delegates;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;
using InspectionManagerLib.Limits;
using System.Windows.Forms.Design;

namespace ParameterLibrary
{
	[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	[PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_HPR_ExpectedPatternsToFind : PARAtom_LimitedNumber<PARCOMPANION_HPR_ExpectedPatternsToFind, int>
	{
		/// <summary>
		/// These absolute bounds match the _AbsoluteMin and _AbsoluteMax given to the value's
		/// defaults below.
		/// </summary>
		const Decimal m_defaultAbsoluteMin = 0m;
		const Decimal m_defaultAbsoluteMax = 20;
		const Decimal m_defaultAbsoluteDefault = 1;

		static readonly FileName s_limitsFileName = "HPR_ExpectedPatternsToFind";
		protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
		protected override Decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
		protected override Decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

		#region Value

		/// <summary>
		/// Both the absolute and application limits are 0 to 20, with a starting value of 1 stored
		/// as int.
		/// </summary>
		LimitedNumber2 m_expectedPatternsToFind = Init.Type<LimitedNumber2>(() =>
			new LimitedNumber2
			(
				new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
				{
					_AbsoluteMin = 0m
					, _AbsoluteMax = 20
					, _AppsMin = 0m
					, _AppsMax = 20
					, _Value = 1
				}
				, typeof(int)
			)
		);

		/// <summary>
		/// Serialized under the key "PatternContrast". Renaming that string changes which stored
		/// key the value is read from.
		/// </summary>
		[PSerializable]
		[PSerializedAs("PatternContrast")]
		public LimitedNumber2 _ExpectedPatternsToFind
		{
			get
			{
				return m_expectedPatternsToFind;
			}
			set
			{
				m_expectedPatternsToFind = value;
			}
		}
		#endregion Value
		/// <summary>
		/// Sets _HideInstance to the argument. True hides the parameter and false shows it again.
		/// </summary>
		public void Notify_UsingBestMatch(bool usingBestMatch)
		{
			bool hideInstance = false;
			if (usingBestMatch)
			{
				hideInstance = true;
			}
			else
			{
				hideInstance = false;
			}
			_PropertyDescriptionCompanion._HideInstance = hideInstance;
		}

		/// <summary>
		/// Routes the base class's value access to _ExpectedPatternsToFind, so the base and this
		/// property share one LimitedNumber2.
		/// </summary>
		protected override LimitedNumber2 _InternalValue 
		{ 
			get
			{
				return _ExpectedPatternsToFind;
			}
			set
			{
				_ExpectedPatternsToFind = value;
			}
		}


		public PAR_HPR_ExpectedPatternsToFind()
		{
		}
		public PAR_HPR_ExpectedPatternsToFind(PAR_HPR_ExpectedPatternsToFind src)
			: base(src)
		{
		}

		static PAR_HPR_ExpectedPatternsToFind()
		{
			initStatic(typeof(PAR_HPR_ExpectedPatternsToFind));
		}
	}
}

using System.Linq;
using InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace ParameterLibrary
{
	/// <summary>
	/// Range setting for the expected standard deviation of gray shades per segment; display name
	/// can be overridden per copy.
	/// </summary>
	public class PARCOMPANION_FHS_STDClassification : Range_Companion, ICopyable<PARCOMPANION_FHS_STDClassification>
	{
		const string s_name_INSTANCE = "";

		//Allows changing the display name of a copy of this parameter, which can then be used in non-region-of-interest situations.  The companion will
		//  check this value before returning the default display name.
		private Msg m_displayName;

		/// <summary>
		/// Own maps, separate from Range_Companion's, so the base entries are copied in rather than
		/// shared.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		//Constructors:
		public PARCOMPANION_FHS_STDClassification(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_FHS_STDClassification(PARCOMPANION_FHS_STDClassification src) : base(src) { m_displayName = src.m_displayName; }
		public PARCOMPANION_FHS_STDClassification() : base() { }

		static PARCOMPANION_FHS_STDClassification()
		{
			//Add reference names:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Add default display names:
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Deviation_Range.GrayScaleSTD);

			//Add default descriptions:
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Defines_the_expected_range_of_the_standard_deviation_of_gray_shades_for_each_segment_A_low_deviation_.is_typical_for_an_area_that_has_very_little_change_in_gray_shades_.FHS);

			//Add visiblility rules:
			const ParameterLib.DisplayableParameter.ShowStates s_defaultVisibility_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_defaultVisibility_INSTANCE);

			//Add these just to ensure the proper prompts are displayed when queried before a workspace is selected:
			s_maps.AddFromBase(Range_Companion.s_maps);

			//Setup the property-path mapping from every value in referenceNameFromPropertyName:
			foreach (var kvp_refNameFromPropPath in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp_refNameFromPropPath.Value, kvp_refNameFromPropPath.Key);
		}

		/// <summary>Sets the display name to be returned when querying for that information for a parameter of this type.  Default behavior = null to prevent it from being
		///  used for this parameter.</summary>
		public void SetOverrideDisplayName(Msg msg)
		{
			// Null clears the override and falls back to the default name.
			m_displayName = msg;
		}

		public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
		{
			// A set override wins for the parameter itself; the range sub-properties keep
			// their own names.
			if (m_displayName != null && string.IsNullOrEmpty(propertyNamePath))
				return m_displayName.ToTranslatedString();

			return base.GetPropertyDisplayName(context, propertyNamePath);
		}

		#region ICopyable
		PARCOMPANION_FHS_STDClassification ICopyable<PARCOMPANION_FHS_STDClassification>.getCopy()
		{
			return new PARCOMPANION_FHS_STDClassification(this);
		}
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_FHS_STDClassification>)this).getCopy();
		}
		#endregion
	}
}

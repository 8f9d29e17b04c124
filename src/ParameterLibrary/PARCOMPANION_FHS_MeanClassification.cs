using System.Linq;
using InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace ParameterLibrary
{
	/// <summary>
	/// Range setting for the average gray shade of a classification; a copy can carry its own
	/// display name.
	/// </summary>
	public class PARCOMPANION_FHS_MeanClassification : Range_Companion, ICopyable<PARCOMPANION_FHS_MeanClassification>
	{
		const string s_name_INSTANCE = "";

		//Allows changing the display name of a copy of this parameter, which can then be used in non-region-of-interest situations.  The companion will
		//  check this value before returning the default display name.
		private Msg m_displayName;

		/// <summary>
		/// Hides the base map field so this class keeps its own entries apart from Range_Companion.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		//Constructors:
		public PARCOMPANION_FHS_MeanClassification(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_FHS_MeanClassification(PARCOMPANION_FHS_MeanClassification src) : base(src) { }
		public PARCOMPANION_FHS_MeanClassification() : base() { }

		static PARCOMPANION_FHS_MeanClassification()
		{
			//Add reference names:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Add default display names:
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Gray_Scale_Range.Dflt);

			//Add default descriptions:
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Defines_the_average_gray_shade_range_for_this_classification_.FHS);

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
			// Passing null restores the default display name.
			m_displayName = msg;
		}

		public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
		{
			// The override is per instance, so only the copy that received it shows the changed
			// name; it replaces the name for every property path asked.
			if (m_displayName != null)
				return m_displayName.ToTranslatedString();

			return base.GetPropertyDisplayName(context, propertyNamePath);
		}

		#region ICopyable
		PARCOMPANION_FHS_MeanClassification ICopyable<PARCOMPANION_FHS_MeanClassification>.getCopy()
		{
			return new PARCOMPANION_FHS_MeanClassification(this);
		}
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_FHS_MeanClassification>)this).getCopy();
		}
		#endregion
	}
}

using System.Linq;
using InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace ParameterLibrary
{
	/// <summary>
	/// Boolean that enables classification; its default name and description are empty, so a usable
	/// label comes from SetOverrideDisplayName.
	/// </summary>
	public class PARCOMPANION_FHS_EnableClassification : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_FHS_EnableClassification>
	{
		const string s_name_INSTANCE = "";
		//Allows changing the display name of a copy of this parameter, which can then be used in non-region-of-interest situations.
		private Msg m_displayName;

		protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		//Constructors:
		public PARCOMPANION_FHS_EnableClassification(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_FHS_EnableClassification(PARCOMPANION_FHS_EnableClassification src) : base(src) { m_displayName = src.m_displayName; }
		public PARCOMPANION_FHS_EnableClassification() : base() { }

		static PARCOMPANION_FHS_EnableClassification()
		{
			//Add reference names:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Add default display names:
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, "");

			//Add default descriptions:
			s_maps.AddDefaultDescription(s_name_INSTANCE, "");

			//Add visiblility rules:
			const ParameterLib.DisplayableParameter.ShowStates s_defaultVisibility_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_defaultVisibility_INSTANCE);
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			// Marks this flag as the one that enables its parent, and edits refresh visibility of
			// dependent settings.
			s_maps.isEnableParentProperty.Add(s_name_INSTANCE);

			//Setup the property-path mapping from every value in referenceNameFromPropertyName:
			foreach (var kvp_refNameFromPropPath in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp_refNameFromPropPath.Value, kvp_refNameFromPropPath.Key);
		}

		/// <summary>Sets the display name to be returned when querying for that information for a parameter of this type.  Default behavior = null to prevent it from being
		///  used for this parameter.</summary>
		public void SetOverrideDisplayName(Msg msg)
		{
			// Null leaves the empty default name in effect.
			m_displayName = msg;
		}

		public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
		{
			// Only a non-null override replaces the empty default display name.
			if (m_displayName != null)
				return m_displayName.ToTranslatedString();

			return base.GetPropertyDisplayName(context, propertyNamePath);
		}

		#region ICopyable
		/// <summary>
		/// Returns a new companion through the copy constructor.
		/// </summary>
		PARCOMPANION_FHS_EnableClassification ICopyable<PARCOMPANION_FHS_EnableClassification>.getCopy()
		{
			return new PARCOMPANION_FHS_EnableClassification(this);
		}
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_FHS_EnableClassification>)this).getCopy();
		}
		#endregion
	}
}

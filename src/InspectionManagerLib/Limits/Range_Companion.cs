using System;
using System.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace InspectionManagerLib.Limits
{
	/// <summary>
	/// Describes a Range2 value and adds two sub-properties, the editable application limits and
	/// the absolute limits, that subclasses inherit through AddFromBase.
	/// </summary>
	public class Range_Companion : ParameterLibrary.ParameterCompanionBase
	{
		const string s_name_INSTANCE = "";

		//Unique (not from someone else) property names for the new components:
		const string s_name_AppsRange = "_AppsRange";
		/// <summary>
		/// These names must not clash with other companions' property names, since they are map
		/// keys and also used to build property infos.
		/// </summary>
		const string s_name_AbsoluteRangeString = "_AbsoluteRangeString";

		//The PropertyInfo's for the new components:
		static readonly PropertyInfo s_propAppsRange;
		static readonly PropertyInfo s_propAbsoluteRangeString;

		protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
		static readonly Type s_describesType;

		protected override CompanionBase.Maps _Maps { get { return s_maps; } }
		public override Type DescribesType { get { return s_describesType; } }

		public Range_Companion(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public Range_Companion(Range_Companion src) : base(src) { }
		public Range_Companion() : base() { }

		static Range_Companion()
		{
			// Assigned first because registration and the TypeAndMaps built below both use it.
			s_describesType = typeof(Range2);

			//Register the companion as the provider for the described type (so that this companion is the one used to provide companion services for the described type)
			CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(Range_Companion));

			//Set up the defaults for the new properties.
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			s_maps.referenceNameFromPropertyName.Add(s_name_AppsRange, "Application Limits");
			s_maps.referenceNameFromPropertyName.Add(s_name_AbsoluteRangeString, "Absolute Limits");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Msg.F(Str.Name_Needed.Dflt));
			s_maps.AddDefaultDisplayName(s_name_AppsRange, Str.Application_Limits.ApplicationTemplate);
			s_maps.AddDefaultDisplayName(s_name_AbsoluteRangeString, Str.Absolute_Limits.ApplicationTemplate);

			s_maps.AddDefaultDescription(s_name_INSTANCE, Msg.F_Caps(Str.Description_Needed.Dflt));
			s_maps.AddDefaultDescription(s_name_AppsRange, Str.This_is_the_range_between_which_the_user_can_edit_values_.ApplicationTemplate);
			s_maps.AddDefaultDescription(s_name_AbsoluteRangeString, Str.This_is_the_absolute_range_within_which_the_Application_Limits_must_fall_.ApplicationTemplate);

			//Add visiblility rules:
			const ParameterLib.DisplayableParameter.ShowStates s_defaultVisibility_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_defaultVisibility_INSTANCE);
			// Application limits appear only in edit mode, keeping operators from changing the
			// bounds in normal use.
			s_maps.showOnlyInEditMode.Add(s_name_AppsRange);
			// The absolute limits are kept in the maps but never shown.
			s_maps.neverShow.Add(s_name_AbsoluteRangeString);

			//Set the property info's for the new components:
			TypeAndMaps thisTypeMaps = new TypeAndMaps(s_describesType, s_maps);
			// Built after the maps are filled, as TypeAndMaps reads the names and display text
			// registered above.
			MakePropInfo(thisTypeMaps, s_name_AppsRange, ref s_propAppsRange);
			MakePropInfo(thisTypeMaps, s_name_AbsoluteRangeString, ref s_propAbsoluteRangeString);

			//Setup the property-path mapping from every value in referenceNameFromPropertyName:
			foreach (var kvp_refNameFromPropPath in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp_refNameFromPropPath.Value, kvp_refNameFromPropPath.Key);
		}
	}
}

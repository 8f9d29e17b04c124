/*
 * Supplies the property-description metadata for LimitedNumber2. The static constructor registers
 * this companion as the describer of that type. It then fills one shared set of maps with
 * reference names, display names, descriptions and visibility rules for the instance entry and for
 * the _AppsRange, _AbsoluteRangeString and _Value properties. Instances only forward to the base
 * class, which reads the per-class data through _Maps and DescribesType. The grain and shadow
 * level companions derive from this class and merge s_maps into their own maps through
 * AddFromBase.
 */
using System;
using System.Reflection;

using ParameterLib;

using PropertyDescription = Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace InspectionManagerLib.Limits
{
	public class LimitedNumber_Companion : ParameterLibrary.ParameterCompanionBase
	{
		#region LEAVE OUTSIDE REGION
		/// <summary>
		/// Property names that key every map below; the three non-instance names are also resolved
		/// against LimitedNumber2 by MakePropInfo.
		/// </summary>
		private const string s_name_INSTANCE = "";
		private const string s_name_AppsRange = "_AppsRange";
		private const string s_name_AbsoluteRangeString = "_AbsoluteRangeString";
		private const string s_name_Value = "_Value";
		#endregion

		private static readonly PropertyInfo
			s_propAppsRange,
			s_propAbsoluteRangeString,
			s_propValue;

		/// <summary>
		/// Protected so derived companions can merge these entries with AddFromBase; each derived
		/// class shown declares its own s_maps and overrides _Maps to return it.
		/// </summary>
		protected static readonly PropertyDescription.CompanionBase.Maps
			s_maps = new PropertyDescription.CompanionBase.Maps();
		protected override PropertyDescription.CompanionBase.Maps _Maps { get { return s_maps; } }

		private static readonly Type
			s_describesType;
		public override Type DescribesType { get { return s_describesType; } }

		#region Constructors
		public LimitedNumber_Companion(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="src"></param>
		public LimitedNumber_Companion(LimitedNumber_Companion src) : base(src){}

		public LimitedNumber_Companion() : base() { }
		#endregion

		static LimitedNumber_Companion()
		{
			s_describesType = typeof(LimitedNumber2);
			// Registration lives in the static constructor, so the provider learns of this
			// companion only once the class is first touched, by an instance or a static member.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(LimitedNumber_Companion));

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			s_maps.referenceNameFromPropertyName.Add(s_name_AppsRange, "Application Limits");
			s_maps.referenceNameFromPropertyName.Add(s_name_AbsoluteRangeString, "Absolute Limits");
			s_maps.referenceNameFromPropertyName.Add(s_name_Value, "Value");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Msg.F_Caps(Str.Name_Needed.Dflt));
			s_maps.AddDefaultDisplayName(s_name_AppsRange, Str.Application_Limits.ApplicationTemplate);
			s_maps.AddDefaultDisplayName(s_name_AbsoluteRangeString, Str.Absolute_Limits.ApplicationTemplate);
			s_maps.AddDefaultDisplayName(s_name_Value, Str.Value.Dflt);

			s_maps.AddDefaultDescription(s_name_INSTANCE, Msg.F_Caps(Str.Description_Needed.Dflt));
			s_maps.AddDefaultDescription(s_name_AppsRange, Str.This_is_the_range_between_which_the_user_can_edit_values_.ApplicationTemplate);
			s_maps.AddDefaultDescription(s_name_AbsoluteRangeString, Str.This_is_the_absolute_range_within_which_the_Application_Limits_must_fall_.ApplicationTemplate);
			s_maps.AddDefaultDescription(s_name_Value, "");

			// The instance and _Value default to ShowParameter, _AppsRange appears only in edit
			// mode, and _AbsoluteRangeString is never shown.
			var defaultVisState = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defaultVisState);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_Value, defaultVisState);
			s_maps.showOnlyInEditMode.Add(s_name_AppsRange);
			s_maps.neverShow.Add(s_name_AbsoluteRangeString);

			var type_and_maps = new PropertyDescription.CompanionBase.TypeAndMaps(s_describesType, s_maps);
			// Each call fills one PropertyInfo field through ref, once per process.
			PropertyDescription.CompanionBase.MakePropInfo(type_and_maps, s_name_AppsRange, ref s_propAppsRange);
			PropertyDescription.CompanionBase.MakePropInfo(type_and_maps, s_name_AbsoluteRangeString, ref s_propAbsoluteRangeString);
			PropertyDescription.CompanionBase.MakePropInfo(type_and_maps, s_name_Value, ref s_propValue);

			// Builds the reverse lookup from reference name to property name; it must stay the
			// last step, because entries added after the loop would get no reverse mapping.
			foreach (var item in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
			}
		}
	}
}

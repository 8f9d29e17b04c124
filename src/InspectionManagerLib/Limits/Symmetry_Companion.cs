/*
 * Describes the properties of ParameterBaseClasses.Symmetry to the companion system. The static
 * constructor builds one shared Maps with a reference name, default display name, description and
 * visibility rule for the object itself and for AppsRange, AbsoluteRangeString, Repeat and Start.
 * It then registers this class as that type's companion, resolves a PropertyInfo for each of the
 * four properties and fills the reverse name lookup. At runtime the only added rule hides Start
 * while Repeat is missing or 1; everything else comes from the rules in ParameterCompanionBase
 * reading these maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LimitsLib;
using LimitsLib.Constraints2;
using System.Reflection;
using ParameterLib;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;

namespace InspectionManagerLib.Limits
{
    public class Symmetry_Companion : ParameterLibrary.ParameterCompanionBase
	{
		//--------------[<Property Names>]------------------
		private const string s_name_INSTANCE = "";
		/// <summary>
		/// Each key is used unchanged in every map below and in the MakePropInfo calls, so a rename
		/// must change the constant rather than a single map entry.
		/// </summary>
		private const string s_name_AppsRange = "_AppsRange";
		private const string s_name_AbsoluteRangeString = "_AbsoluteRangeString";
		private const string s_name_Repeat = "_Repeat";
		private const string s_name_Start = "_Start";
		//--------------[</Property Names>]-------------------

		//--------------[<PropertyInfos for properties>]------------------
		private static readonly PropertyInfo s_propAppsRange;
		private static readonly PropertyInfo s_propAbsoluteRangeString;
		private static readonly PropertyInfo s_propRepeat;
		private static readonly PropertyInfo s_propStart;
		//--------------[</PropertyInfos for properties>]------------------

		//--------------[<Static Maps>]------------------
		//These are the default assignments...they can get modified by clients of this class
		//Before freezing the maps, derived class can add additional KeyValuePairs.
		protected static readonly CompanionBase.Maps s_maps;
		/// <summary>
		/// Returning the static map lets IsPropertyVisible in ParameterCompanionBase read
		/// showOnlyInEditMode and the visibility rules set here; PARCOMPANION_Symmetry overrides
		/// this with its own map, which copies s_maps through AddFromBase.
		/// </summary>
		protected override global::Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
		//--------------[</Static Maps>]------------------

		private static readonly Type s_describesType;
        public override Type DescribesType { get { return s_describesType; } }
        //----------------[<Ctor>]---------------
		static Symmetry_Companion()
		{
			// The map must exist before the additions below, and being static it is shared by
			// every instance.
			s_maps = new CompanionBase.Maps();

			s_describesType = typeof(ParameterBaseClasses.Symmetry);
			CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(Symmetry_Companion));

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			s_maps.referenceNameFromPropertyName.Add(s_name_AppsRange, "Application Limits");
			s_maps.referenceNameFromPropertyName.Add(s_name_AbsoluteRangeString, "Absolute Limits");
			s_maps.referenceNameFromPropertyName.Add(s_name_Repeat, "Symmetry Repeat");
			s_maps.referenceNameFromPropertyName.Add(s_name_Start, "Symmetry Start");
			
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Symmetry.Dflt);
			s_maps.AddDefaultDisplayName(s_name_AppsRange, Str.Symmetry_Application_Limits.Dflt);
			s_maps.AddDefaultDisplayName(s_name_AbsoluteRangeString, Str.Symmetry_Absolute_Limits.Dflt);
			s_maps.AddDefaultDisplayName(s_name_Repeat, Str.Symmetry_Repeat.Dflt);
			s_maps.AddDefaultDisplayName(s_name_Start, Str.Symmetry_Start.Dflt);
			
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specifies_details_of_rotational_symmetry_.Dflt);
			s_maps.AddDefaultDescription(s_name_AppsRange, Str.Specifies_the_largest_repeat_count_that_can_be_set_by_the_user_.Dflt);
			s_maps.AddDefaultDescription(s_name_AbsoluteRangeString, Str.Specifies_the_largest_possible_repeat_count_.Dflt);
			s_maps.AddDefaultDescription(s_name_Repeat, Str.How_many_times_does_the_pattern_repeat_1_if_no_repetition_.Dflt);
			s_maps.AddDefaultDescription(s_name_Start, Str.Which_symmetry_position_would_you_like_to_align_with_.Dflt);
			
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

			// AppsRange is also on showOnlyInEditMode, so outside edit mode IsPropertyVisible
			// returns false before this HideParameter rule is read; in edit mode every property
			// that _NeverShow does not exclude is shown.
			s_maps.defaultVisibilityRuleFromName.Add(s_name_AppsRange, DisplayableParameter.ShowStates.HideParameter);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_AbsoluteRangeString, DisplayableParameter.ShowStates.HideParameter);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_Repeat, DisplayableParameter.ShowStates.ShowParameter);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_Start, DisplayableParameter.ShowStates.ShowParameter);

			s_maps.showOnlyInEditMode.Add(s_name_AppsRange);

			s_maps.neverShow.Add(s_name_AbsoluteRangeString);

			// Start's visibility depends on Repeat's value in CanShowByNormalRules, so Repeat is
			// the property whose edits are flagged for a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_Repeat);

			TypeAndMaps typeAndMaps = new TypeAndMaps(s_describesType, s_maps);
			MakePropInfo(typeAndMaps, s_name_AppsRange, ref s_propAppsRange);
			MakePropInfo(typeAndMaps, s_name_AbsoluteRangeString, ref s_propAbsoluteRangeString);
			MakePropInfo(typeAndMaps, s_name_Repeat, ref s_propRepeat);
			MakePropInfo(typeAndMaps, s_name_Start, ref s_propStart);

			//COMMENT: [Copied from ICompanion Implementation]  For each referenceName/propertyNamePath pair, copy it into the reverse map so we
			foreach (KeyValuePair<String, String> pr in s_maps.referenceNameFromPropertyName)
			{
				// Must run after every referenceNameFromPropertyName entry is added; an entry
				// added later would have no reverse mapping.
				s_maps.propertyNameFromReferenceName.Add(pr.Value, pr.Key);
			}


		}//</Static Ctor>

		//copy ctor
		public Symmetry_Companion(Symmetry_Companion src) : base(src) { }

		//ctor
		public Symmetry_Companion(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public Symmetry_Companion() { }
		//----------------[</Ctor>]---------------




		public override bool CanShowByNormalRules(CompanionBase.Context context, string propertyNamePath)
		{
			if(propertyNamePath == s_name_Start)
			{
				// Reads the current Repeat object through the context; if it cannot be found,
				// Start is hidden.
				Object partnerProp = GetObjectByName(context, s_name_Repeat);
				if (partnerProp == null) return false;
				// A Repeat object that is not a Scalar throws InvalidCastException here instead of
				// hiding Start.
				Scalar val = (Scalar)partnerProp;
				if((int)val._PValue == 1) return false;//If repeat count is set to "1" (no repetition) there is no start position to show.
			}
			// Example: Repeat 1 hides Start above; Repeat 4 reaches this base check, which asks
			// any parent companion and shows Start unless a parent refuses.
			return base.CanShowByNormalRules(context, propertyNamePath);
		}//</CanShow>



	}//</class>
}

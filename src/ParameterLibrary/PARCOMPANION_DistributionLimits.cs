/*
 * Describes a tolerance interval with a nominal value, used as color deviation limits. It reuses
 * ToleranceIntervalWithNominal2_Companion's maps and overrides some of its entries. The static
 * constructor sets the root's text and show rule, merges the base maps, then hides the nominal
 * member. The result is one static Maps shared by all instances through _Maps.
 */
using Misc.Reflection;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using RemoteClassLib;

namespace ParameterLibrary
{
	/// <summary>
	/// Inherits the interval members and s_name_Nominal from the base companion. Only the root text
	/// and the visibility of the nominal member change here.
	/// </summary>
	public class PARCOMPANION_DistributionLimits : ToleranceIntervalWithNominal2_Companion
	, Misc.Copying.ICopyable<PARCOMPANION_DistributionLimits>
	{
		const string s_name_INSTANCE = "";

		#region Me._Maps

		protected readonly static CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps 
		{
			get { return s_maps; }
		}

		#endregion

		#region constructor

		public PARCOMPANION_DistributionLimits(PropertyItem prop, bool isRoot) : base(prop, isRoot) {}

		#endregion

		#region copy constructor

		public PARCOMPANION_DistributionLimits(PARCOMPANION_DistributionLimits src) : base(src) {}

		#endregion

		#region copy methods

		PARCOMPANION_DistributionLimits Misc.Copying.ICopyable<PARCOMPANION_DistributionLimits>.getCopy() {return new PARCOMPANION_DistributionLimits(this);}
		object Misc.Copying.ICopyable.getCopy_() {return ((Misc.Copying.ICopyable<PARCOMPANION_DistributionLimits>)this).getCopy();}
		#endregion

		#region default (parameterless) constructor - used by ParameterCollection._Create...

		public PARCOMPANION_DistributionLimits() : base() {}

		#endregion

		static PARCOMPANION_DistributionLimits()
		{
			s_maps = new CompanionBase.Maps();

			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Deviation_Limits.ColorDeviation);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Positive_negative_values_represent_too_much_too_little_of_some_color_The_values_correspond_to_the_largest_.positive_and_negative_deviations_of_some_color_from_its_expected_amount_which_is_determined_when_learning_.the_data_set_Values_of_zero_correspond_to_no_deviation_and_values_up_to_plus_10_minus_10_to_no_more_deviation_.of_color_in_a_single_image_than_was_already_found_in_the_learned_set_.Dflt);

			const ParameterLib.DisplayableParameter.ShowStates s_showVisibilityRule_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			// The nominal member is hidden by default. Only the deviation limits themselves are
			// shown.
			const ParameterLib.DisplayableParameter.ShowStates s_hideVisisbilityRule_Nominal = ParameterLib.DisplayableParameter.ShowStates.HideParameter;

			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_showVisibilityRule_INSTANCE);
			// Merges the base entries after the root's own rule and before the nominal override.
			s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);
			// The indexer writes whether or not the key exists. Because it runs after the merge,
			// it replaces any rule the base gave the nominal member, which an Add before the merge
			// would not.
			s_maps.defaultVisibilityRuleFromName[s_name_Nominal] = s_hideVisisbilityRule_Nominal;

			// Runs after the merge so that reference names brought in from the base also get
			// reverse entries.
			foreach (var kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}
	}

}

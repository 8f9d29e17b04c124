/*
 * Builds one shared table of property metadata for the exclusion-threshold companion and hands it
 * to every instance through the _Maps override. The static constructor gives the instance key the
 * reference name "INSTANCE", a localized default display name, and a description of localized
 * paragraphs separated by blank lines. It then marks the key as an initial-setup parameter and
 * merges in the LimitedNumber_Companion maps. The last step builds the reverse name lookup. Copies
 * go through the copy constructor from both ICopyable interfaces.
 */
using Misc;
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;
using Misc.Copying;

namespace ParameterLibrary
{
	/// <summary>
	/// Used to determine Template_Difference exclustion threshold.
	/// </summary>
	public class PARCOMPANION_TM_ExclusionThreshold : LimitedNumber_Companion, ICopyable<PARCOMPANION_TM_ExclusionThreshold>, ICopyable
	{
		private const string s_name_INSTANCE = "";

		/// <summary>
		/// Filled once by the static constructor and shared by all instances; instances never alter
		/// it.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		public PARCOMPANION_TM_ExclusionThreshold(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}
		public PARCOMPANION_TM_ExclusionThreshold(PARCOMPANION_TM_ExclusionThreshold src)
			: base(src)
		{
		}
		public PARCOMPANION_TM_ExclusionThreshold()
		{
		}
		static PARCOMPANION_TM_ExclusionThreshold()
		{
			s_maps = new CompanionBase.Maps();
			#region static constructor
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.Min_Samples_for_STD.TemplateDifference);

			// Description paragraphs: a bracketed heading, then three explanatory texts, with two
			// NewLine entries before each text so each one shows as its own paragraph.
			RecursiveMsgList list = new RecursiveMsgList();
			list.Add(Msg.F(Str._R0_.Brackets, 
				Msg.F(Str.Template_Difference_Enhancement_Only.Dflt)) );
			list.Add(SpacingMsg.NewLine);
			list.Add(SpacingMsg.NewLine);
			list.Add( Msg.S(Str.Applies_only_when_this_inspection_is_used_as_input_External_Template_for_a_Template_Difference_Enhancement_.MinSamplesForSTD));
			list.Add(SpacingMsg.NewLine);
			list.Add(SpacingMsg.NewLine);
			list.Add( Msg.S(Str.When_learning_some_pixels_ending_up_in_the_template_aggregate_image_may_not_be_in_the_ROI_for_all_images_.from_which_the_template_was_created_.MinSamplesForSTD));
			list.Add(SpacingMsg.NewLine);
			list.Add(SpacingMsg.NewLine);
			list.Add( Msg.S(Str.Creating_the_standard_deviation_STD_template_for_the_Template_Difference_Enhancement_requires_that_the_.pixel_in_the_template_aggregate_image_was_present_in_the_ROI_at_least_in_this_percentage_of_the_learned_.images_otherwise_a_different_value_than_STD_is_used_to_estimate_the_deviation_range_for_the_pixel_.MinSamplesForSTD) );
			s_maps.AddDefaultDescription(s_name_INSTANCE, list);


			DisplayableParameter.ShowStates visible = DisplayableParameter.ShowStates.InitialSetupParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visible);
			// The base companion's entries are merged after this class's own entries are
			// registered.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);



			// Runs last so the reverse map covers every entry added above, including any that came
			// from the base maps.
			foreach (var pair in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
			}
			#endregion static constructor
		}
		#region ICopyable<PARCOMPANION_TM_ExclusionThreshold> Members

		PARCOMPANION_TM_ExclusionThreshold ICopyable<PARCOMPANION_TM_ExclusionThreshold>.getCopy()
		{
			return new PARCOMPANION_TM_ExclusionThreshold(this);
		}

		#endregion

		#region ICopyable Members

		object ICopyable.getCopy_()
		{
			// Delegates to the generic copy, so both interfaces produce the same copy-constructed
			// object.
			return (this as ICopyable<PARCOMPANION_TM_ExclusionThreshold>).getCopy();
		}

		#endregion
	}
}

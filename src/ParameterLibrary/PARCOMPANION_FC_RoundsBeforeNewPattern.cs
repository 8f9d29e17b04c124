/*
 * Companion for a limited numeric setting in a property grid. The static constructor sets one
 * entry's localized display name, a two-paragraph description and ShowParameter visibility, merges
 * in the maps of LimitedNumber_Companion, and only then builds the reverse name lookup, so that
 * lookup reflects the map after the merge. Instances add nothing to the base, so copies come from
 * the copy constructor.
 */
using System.Collections.Generic;


using Selmerix;
using Selmerix.Localization;

using Misc;

using Misc.Copying;

using Misc.Reflection;

using InspectionManagerLib.Limits;

using Misc.PropertyDescriptionCompanion;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using ParameterLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_FC_RoundsBeforeNewPattern: LimitedNumber_Companion, ICopyable<PARCOMPANION_FC_RoundsBeforeNewPattern>
	{
		const string s_name_INSTANCE = "";
		/// <summary>
		/// Hides LimitedNumber_Companion.s_maps of the same name; inside this class the plain name
		/// means this field, which is why the base maps are reached by the qualified name below.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		public PARCOMPANION_FC_RoundsBeforeNewPattern(PropertyItem prop , bool isRoot)
			: base( prop , isRoot )
		{
		}

		public PARCOMPANION_FC_RoundsBeforeNewPattern(PARCOMPANION_FC_RoundsBeforeNewPattern src )
			: base( src )
		{
		}
		public PARCOMPANION_FC_RoundsBeforeNewPattern()
		{
		}
		// define how to map the fields to property names in the propertygrid
	    static PARCOMPANION_FC_RoundsBeforeNewPattern()
		{
			s_maps=new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, @"INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Sync_after_mismatched_rounds.FeatureCorrelation);
			// The description is a RecursiveMsgList: two line breaks before each of two localized
			// paragraphs.
			s_maps.AddDefaultDescription( s_name_INSTANCE,
				new RecursiveMsgList( 
					SpacingMsg.NewLine , SpacingMsg.NewLine , 
					Msg.S( Str.Each_round_of_a_machine_part_should_have_the_feature_at_the_same_position_in_the_cyclic_sequence_An_indication_.error_is_present_for_the_round_if_the_feature_is_indicated_where_it_is_not_expected_or_vice_versa_when_.not_indicated_where_it_is_expected_.Dflt ),
					SpacingMsg.NewLine , SpacingMsg.NewLine , 
					Msg.S( Str.This_sets_the_number_of_consecutive_rounds_that_can_have_an_indication_error_before_feature_detection_.is_resynchronized_that_is_where_on_the_next_indication_of_this_feature_the_correlation_counter_is_forced_.to_the_correlation_value_assigned_to_it_.Dflt )
				)
				);
			Dictionary<string, object> visDict =	s_maps.defaultVisibilityRuleFromName;
			DisplayableParameter.ShowStates visState = DisplayableParameter.ShowStates.ShowParameter;
			visDict.Add(s_name_INSTANCE, visState);
			// Runs after this class's own entries are set and before the reverse loop, so the
			// reverse map is built from the merged result.
			s_maps.AddFromBase( LimitedNumber_Companion.s_maps );
			foreach(KeyValuePair<string,string> dum in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(dum.Value, dum.Key);
		}

		#region ICopyable members
		PARCOMPANION_FC_RoundsBeforeNewPattern ICopyable<PARCOMPANION_FC_RoundsBeforeNewPattern>.getCopy()
		{
			return new PARCOMPANION_FC_RoundsBeforeNewPattern( this );
		}
		object ICopyable.getCopy_()
		{
			return ( (ICopyable<PARCOMPANION_FC_RoundsBeforeNewPattern>)this ).getCopy(); // just use the template type version
		}
		#endregion
	}
}

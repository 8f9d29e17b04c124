/*
 * Describes the label-consistency parameter to the property-description layer, building on
 * ScalarLimitsWithRetroSpec_Companion. The static constructor populates a shared Maps with the
 * node's reference name, a localized display name and description, and its default visibility. It
 * then pulls in the base class's maps and derives the reverse name lookup from the forward one.
 * Instances return that table through _Maps, and the ICopyable members duplicate a companion via
 * the copy constructor.
 */
using System.Collections.Generic;

using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
	public class PARCOMPANION_LS_Consistency : ScalarLimitsWithRetroSpec_Companion, ICopyable<PARCOMPANION_LS_Consistency>
	{
		#region name constants //================================================

		#region associated with nodes of parameter names
		private const string s_name_INSTANCE = "";

		#endregion


		#endregion //====================================================================

		#region parameter specific maps

		/// <summary>
		/// This class-level table is shared by every instance and populated once, by the static
		/// constructor, before the class is first used.
		/// </summary>
		protected static readonly Maps s_maps = new Maps();

		#endregion

		/////////////////////////////////////////////////////////////////////////

		#region Init the reflected maps and search paths for this class
		protected override CompanionBase.Maps _Maps
		{
			// Overriding this makes base-class lookups read this parameter's table, including
			// entries merged from ScalarLimitsWithRetroSpec_Companion, instead of the base table.
			get { return s_maps; }
		}

		public PARCOMPANION_LS_Consistency(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)		{
		}

		public PARCOMPANION_LS_Consistency(PARCOMPANION_LS_Consistency src)
			: base(src)		{
		}

		public PARCOMPANION_LS_Consistency()
		{
		}

		static PARCOMPANION_LS_Consistency()
		{
			s_maps.referenceNameFromPropertyName.Add( "" , "INSTANCE" );
			s_maps.AddDefaultDisplayName( "" , Str.Label_Consistency.LabelSkew );
			// Here the description is a localized string, whereas the template-region companions
			// wrap theirs in a RecursiveMsgList.
			s_maps.AddDefaultDescription( "" 
                        , Str.This_number_measures_combined_goodness_of_label_positioning_size_orientation_and_distortion_A_larger_.number_is_a_better_label_.Dflt 
            );
			DisplayableParameter.ShowStates _defaultVisibility_ = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add( "" , _defaultVisibility_ );
			// Must come before the flip loop so that reference names contributed by this merge are
			// also reversed.
			s_maps.AddFromBase( ScalarLimitsWithRetroSpec_Companion.s_maps );

			// Set up flip tables
			foreach ( KeyValuePair<string , string> kvp in s_maps.referenceNameFromPropertyName )
			{
				// Builds the reverse lookup pair by pair. It relies on each reference name
				// appearing once, otherwise one mapping back to a property name would be lost.
				s_maps.propertyNameFromReferenceName.Add( kvp.Value , kvp.Key );
			}

		}

		//######################################################
		#endregion //=====================================================
		// EXPLICIT Copyable<> IMPLEMENTATION
		PARCOMPANION_LS_Consistency Misc.Copying.ICopyable<PARCOMPANION_LS_Consistency>.getCopy()
		{
			// Delegates to the copy constructor; no per-instance state is added here.
			return new PARCOMPANION_LS_Consistency( this );
		}

		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_LS_Consistency>) this).getCopy();
		}
	}

}

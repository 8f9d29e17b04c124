/*
 * Registers and describes the companion for the TemplateRegionTypeNoPoly enum parameter. It
 * follows the same steps as the TemplateRegionType companion and reuses its display name and
 * description. The static constructor records the described type and registers this class for it
 * with CompanionBase.Provider. It then fills a shared Maps with name, description and visibility
 * defaults. It also flags the node for a visibility refresh, loads enum defaults from
 * TemplateRegionTypeNoPoly and inverts the name map. Instances expose that static state through
 * DescribesType and _Maps.
 */
using System;
using System.Collections.Generic;

using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;
using Selmerix.Localization;
using RemoteClassLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_TemplateRegionTypeNoPoly : ParameterCompanionBase, ICopyable<PARCOMPANION_TemplateRegionTypeNoPoly>
	{
		#region name constants //================================================

		#region associated with nodes of parameter names
		private const string s_name_INSTANCE = "";

		#endregion


		#endregion //====================================================================

		#region parameter specific maps

		protected static readonly Maps s_maps = new Maps();

		#endregion

		/////////////////////////////////////////////////////////////////////////

		#region Init the reflected maps and search paths for this class
		private static readonly System.Type s_describesType;
		/// <summary>
		/// Lets base-class code read this class's maps, whose enum defaults come from
		/// TemplateRegionTypeNoPoly rather than TemplateRegionType.
		/// </summary>
		protected override CompanionBase.Maps _Maps
		{
			get { return s_maps; }
		}

		/// <summary>
		/// Returns the enum type set in the static constructor, the same type the provider was told
		/// this class describes.
		/// </summary>
		public override System.Type DescribesType
		{
			get { return s_describesType; }
		}

		public PARCOMPANION_TemplateRegionTypeNoPoly(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)		{
		}

		/// <summary>
		/// Takes any CompanionBase as the source and passes it straight to the base copy
		/// constructor.
		/// </summary>
		public PARCOMPANION_TemplateRegionTypeNoPoly(CompanionBase src)
			: base(src)		{
		}

		public 	PARCOMPANION_TemplateRegionTypeNoPoly()
		{
		}

		static PARCOMPANION_TemplateRegionTypeNoPoly()
		{

			s_describesType = typeof( TemplateRegionTypeNoPoly );
			// Pairs TemplateRegionTypeNoPoly with this class in the provider; the pairing exists
			// only once this class's static constructor has run.
			CompanionBase.Provider.RegisterDescribedType( s_describesType , typeof( PARCOMPANION_TemplateRegionTypeNoPoly ) );

			s_maps.referenceNameFromPropertyName.Add( "" , "INSTANCE" );

			// Uses the same display name and description keys as the TemplateRegionType companion,
			// so the two enum parameters show the same text.
			s_maps.AddDefaultDisplayName( "" , Selmerix.Localization.Str.Feature_Region.TemplateRegistration );
			RecursiveMsgList description = new RecursiveMsgList();
			description.Add( Msg.S( Str.Defines_where_we_attempt_to_locate_the_feature_that_the_inspection_is_looking_for_in_the_inspected_images_.FeatureRegionTR ) );
			s_maps.AddDefaultDescription( "" , description );
			DisplayableParameter.ShowStates _defaultVisibility_ = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add( "" , _defaultVisibility_ );
			// Any change to this node's value asks for visibility to be refreshed.
			s_maps.requiresVisibilityRefreshOnModified.Add( "" );
			// Loads the enum defaults from TemplateRegionTypeNoPoly's own members.
			s_maps.AddEnumDefaults( "" , typeof( TemplateRegionTypeNoPoly ) );

			// Set up flip tables
			foreach ( KeyValuePair<string , string> kvp in s_maps.referenceNameFromPropertyName )
			{
				// Completes the reverse map; it assumes no reference name is listed twice.
				s_maps.propertyNameFromReferenceName.Add( kvp.Value , kvp.Key );
			}

		}

		//######################################################
		#endregion //=====================================================
		// EXPLICIT Copyable<> IMPLEMENTATION
		PARCOMPANION_TemplateRegionTypeNoPoly Misc.Copying.ICopyable<PARCOMPANION_TemplateRegionTypeNoPoly>.getCopy()
		{
			return new PARCOMPANION_TemplateRegionTypeNoPoly( this );
		}

		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_TemplateRegionTypeNoPoly>) this).getCopy();
		}
	}

}

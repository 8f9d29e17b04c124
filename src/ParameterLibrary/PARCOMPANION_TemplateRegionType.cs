/*
 * Registers and describes the companion for the TemplateRegionType enum parameter. Its static
 * constructor first records TemplateRegionType as the described type and registers this class for
 * it with CompanionBase.Provider. It then fills the shared Maps with a display name, a
 * message-list description and default visibility. It also marks the node for a visibility refresh
 * on change and loads enum defaults from TemplateRegionType, and finally builds the reverse name
 * table. DescribesType and _Maps both hand back the static state set up there.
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
	public class PARCOMPANION_TemplateRegionType : ParameterCompanionBase, ICopyable<PARCOMPANION_TemplateRegionType>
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
		/// Gives base-class code this class's table of names, descriptions, visibility and enum
		/// defaults.
		/// </summary>
		protected override CompanionBase.Maps _Maps
		{
			get { return s_maps; }
		}

		/// <summary>
		/// Reports the type recorded in the static constructor; it matches the type passed to
		/// RegisterDescribedType, so the provider's pairing and this property agree.
		/// </summary>
		public override System.Type DescribesType
		{
			get { return s_describesType; }
		}

		public PARCOMPANION_TemplateRegionType(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)		{
		}

		/// <summary>
		/// Accepts any CompanionBase, not only this class, and forwards it to the base copy
		/// constructor.
		/// </summary>
		public PARCOMPANION_TemplateRegionType(CompanionBase src)
			: base(src)		{
		}

		public 	PARCOMPANION_TemplateRegionType()
		{
		}

		static PARCOMPANION_TemplateRegionType()
		{

			s_describesType = typeof( TemplateRegionType );
			// The static constructor runs only when this class is first touched, so the provider
			// holds this registration only from that point on.
			CompanionBase.Provider.RegisterDescribedType( s_describesType , typeof( PARCOMPANION_TemplateRegionType ) );

			s_maps.referenceNameFromPropertyName.Add( "" , "INSTANCE" );

			s_maps.AddDefaultDisplayName( "" , Selmerix.Localization.Str.Feature_Region.TemplateRegistration );
			// The description is built as a message list holding one localized message, rather
			// than passed as a plain string.
			RecursiveMsgList description = new RecursiveMsgList();
			description.Add( Msg.S( Str.Defines_where_we_attempt_to_locate_the_feature_that_the_inspection_is_looking_for_in_the_inspected_images_.FeatureRegionTR ) );
			s_maps.AddDefaultDescription( "" , description );
			DisplayableParameter.ShowStates _defaultVisibility_ = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add( "" , _defaultVisibility_ );
			// Flags this node so that modifying its value calls for a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add( "" );
			// Takes the enum defaults for this node from the TemplateRegionType enum itself, so
			// they follow that enum's declared members.
			s_maps.AddEnumDefaults( "" , typeof( TemplateRegionType ) );

			// Set up flip tables
			foreach ( KeyValuePair<string , string> kvp in s_maps.referenceNameFromPropertyName )
			{
				// Reverses every forward entry, so reference names must be unique for the reverse
				// map to be complete.
				s_maps.propertyNameFromReferenceName.Add( kvp.Value , kvp.Key );
			}

		}

		//######################################################
		#endregion //=====================================================
		// EXPLICIT Copyable<> IMPLEMENTATION
		PARCOMPANION_TemplateRegionType Misc.Copying.ICopyable<PARCOMPANION_TemplateRegionType>.getCopy()
		{
			return new PARCOMPANION_TemplateRegionType( this );
		}

		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_TemplateRegionType>) this).getCopy();
		}
	}

}

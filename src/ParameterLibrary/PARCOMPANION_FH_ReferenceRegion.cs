/*
 * Describes the fill-height reference region parameter to the companion framework. The static
 * constructor runs once per type: it registers FillReferenceRegion with the companion provider,
 * then fills the shared s_maps with the reference name, display name, description, visibility
 * rule, refresh flags and enum defaults. The reverse name map is built last. Instances hold no
 * metadata of their own; _Maps and DescribesType return the static values, so every instance and
 * copy sees the same entries.
 */
using System;
using System.Collections.Generic;

using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;
using Str_RI = Selmerix.Localization.Str.Reference_Region;

namespace ParameterLibrary
{
	/// <summary>
	/// Companion for the fill-height reference region choice, registered for FillReferenceRegion.
	/// </summary>
	public class PARCOMPANION_FH_ReferenceRegion : ParameterCompanionBase, ICopyable<PARCOMPANION_FH_ReferenceRegion>
	{
		#region name constants //================================================

		#region associated with nodes of parameter names
		private const string s_name_INSTANCE = "";

		#endregion


		#endregion //====================================================================

		#region parameter specific maps

		/// <summary>
		/// Static and filled by the static constructor, so all instances share one set of maps.
		/// </summary>
		protected static readonly Maps s_maps = new Maps();

		#endregion

		/////////////////////////////////////////////////////////////////////////

		#region Init the reflected maps and search paths for this class
		private static readonly System.Type s_describesType;
		protected override CompanionBase.Maps _Maps
		{
			get { return s_maps; }
		}

		public override System.Type DescribesType
		{
			// Set in the static constructor, which C# runs before any instance exists, so an
			// instance never sees this unset.
			get { return s_describesType; }

		}
        public PARCOMPANION_FH_ReferenceRegion(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base( prop , isRoot )		{
		}

		public PARCOMPANION_FH_ReferenceRegion(PARCOMPANION_FH_ReferenceRegion src)
			: base(src)		{
		}

		public 	PARCOMPANION_FH_ReferenceRegion()
		{
		}

		static PARCOMPANION_FH_ReferenceRegion()
		{

			// Assigned before the registration call below, which reads it.
			s_describesType = typeof( RemoteClassLib.InspectionUpdateCommands.FillReferenceRegion );
			// Ties the FillReferenceRegion enum to this companion for lookup by type.
			CompanionBase.Provider.RegisterDescribedType( s_describesType , typeof( PARCOMPANION_FH_ReferenceRegion ) );

			// The empty key stands for the parameter itself, reached by the reference name
			// "INSTANCE".
			s_maps.referenceNameFromPropertyName.Add( "" , "INSTANCE" );
			s_maps.AddDefaultDisplayName( "" , Str_RI.FillHeight );
            s_maps.AddDefaultDescription( "" , Str.Which_region_do_you_want_to_use_for_the_reference_location_.FillHeight );
			DisplayableParameter.ShowStates _defaultVisibility_ = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add( "" , _defaultVisibility_ );
			// The chosen region can change what is shown, so visibility, display name and
			// description are all recalculated after each edit.
			s_maps.requiresVisibilityRefreshOnModified.Add( "" );
            s_maps.requiresDisplayNameRefreshOnModified.Add("");
            s_maps.requiresDescriptionRefreshOnModified.Add("");

			// Enum defaults cover the FillReferenceRegion values offered in the grid.
			s_maps.AddEnumDefaults( "" , typeof( RemoteClassLib.InspectionUpdateCommands.FillReferenceRegion ) );

			// Set up flip tables
			foreach ( KeyValuePair<string , string> kvp in s_maps.referenceNameFromPropertyName )
			{
				// The reverse map is built from the forward map, so this loop must stay after
				// every Add to referenceNameFromPropertyName. Here the single entry maps
				// "INSTANCE" back to "".
				s_maps.propertyNameFromReferenceName.Add( kvp.Value , kvp.Key );
			}

		}

		//######################################################
		#endregion //=====================================================
		// EXPLICIT Copyable<> IMPLEMENTATION
		PARCOMPANION_FH_ReferenceRegion Misc.Copying.ICopyable<PARCOMPANION_FH_ReferenceRegion>.getCopy()
		{
			// Copying goes through the copy constructor, which hands this instance to the base
			// constructor.
			return new PARCOMPANION_FH_ReferenceRegion( this );
		}

		object ICopyable.getCopy_()
		{
			// The untyped copy delegates to the typed one, so both interfaces give the same kind
			// of copy.
			return ((ICopyable<PARCOMPANION_FH_ReferenceRegion>) this).getCopy();
		}
	}

}

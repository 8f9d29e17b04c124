/*
 * Supplies the property-description metadata for the border-sharpness parameter on top of
 * Range_Companion. The static constructor fills one class-wide Maps with this node's reference
 * name, display name, description and default visibility. It then merges in the base class's maps
 * and builds the reverse name table. Each instance exposes that shared table through _Maps. The
 * copy members clone a companion through the copy constructor.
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
	public class PARCOMPANION_BorderSharpness : InspectionManagerLib.Limits.Range_Companion, ICopyable<PARCOMPANION_BorderSharpness>
	{
		#region name constants //================================================

		#region associated with nodes of parameter names
		private const string s_name_INSTANCE = "";

		#endregion


		#endregion //====================================================================

		#region parameter specific maps

		/// <summary>
		/// There is one table per class, shared by all instances. It is filled exactly once, by the
		/// static constructor, which the runtime runs before any instance or other static member of
		/// this class is used.
		/// </summary>
		protected static readonly Maps s_maps = new Maps();

		#endregion

		/////////////////////////////////////////////////////////////////////////

		#region Init the reflected maps and search paths for this class
		protected override CompanionBase.Maps _Maps
		{
			// Returns this class's own table rather than the base's, so lookups see this node's
			// entries together with those merged from Range_Companion.
			get { return s_maps; }
		}

		public PARCOMPANION_BorderSharpness(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)		{
		}

		public PARCOMPANION_BorderSharpness(PARCOMPANION_BorderSharpness src)
			: base(src)		{
		}

		public 	PARCOMPANION_BorderSharpness()
		{
		}

		static PARCOMPANION_BorderSharpness()
		{
            // Names the single instance node INSTANCE; the flip loop below reverses this pair so
            // the property name can be found from the reference name.
            s_maps.referenceNameFromPropertyName.Add( "" , "INSTANCE" );
            s_maps.AddDefaultDisplayName( "" , Selmerix.Localization.Str.Border_Sharpness.Dflt );
            s_maps.AddDefaultDescription( "" , "" );
			DisplayableParameter.ShowStates _defaultVisibility_ = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add( "" , _defaultVisibility_ );
			// Runs before the flip loop so that whatever this merge places in
			// referenceNameFromPropertyName also gets a reverse entry.
			s_maps.AddFromBase( InspectionManagerLib.Limits.Range_Companion.s_maps );

			// Set up flip tables
			foreach ( KeyValuePair<string , string> kvp in s_maps.referenceNameFromPropertyName )
			{
				// Inverts each pair, so the mapping must stay one-to-one: if two property names
				// shared a reference name, only one of them could map back.
				s_maps.propertyNameFromReferenceName.Add( kvp.Value , kvp.Key );
			}

		}

		//######################################################
		#endregion //=====================================================
		// EXPLICIT Copyable<> IMPLEMENTATION
		PARCOMPANION_BorderSharpness Misc.Copying.ICopyable<PARCOMPANION_BorderSharpness>.getCopy()
		{
			// The copy constructor hands the source to the base copy constructor; this class
			// declares no instance fields of its own to copy.
			return new PARCOMPANION_BorderSharpness( this );
		}

		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_BorderSharpness>) this).getCopy();
		}
	}

}

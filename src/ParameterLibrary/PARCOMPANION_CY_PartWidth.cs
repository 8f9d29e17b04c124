using Selmerix.Localization;
using Misc.Copying;
using Misc;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using ParameterLibrary;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
	/// <summary>
	/// Display companion for the cylindrical part-diameter setting; adds a localized name,
	/// description and initial-setup visibility on top of the limited-number metadata.
	/// </summary>
	public class PARCOMPANION_CY_PartWidth : LimitedNumber_Companion, ICopyable<PARCOMPANION_CY_PartWidth>
	{
		#region Mapping Data
		////////////////////////////////////////////////////////////////////////////////////////////////
		//   DEFINITIONS APPLIED TO BOTH PARCOMPANION_GL.CS AND PARCOMPANION_CY.CS
		// Use the nonstatic fields of the Companion class and look them up in one of the 6 mapping dictionaries instead of making anything static
		// The Instance will be known.
		// Non-Static => no non-static methods in base-classes
		// Static     => Not static in derived companions
	
		// overridden properties will have different but consistent names in different mapping dictionaries
		// InterfaceProwerty to reference name (might be inaccessable because the interface gets in the way)
		private const string s_name_INSTANCE = "";      // Non-Static // no non-static (i.e. nonstatic-override) properties or methods in base companions

		// Overridden Maps
		protected static readonly Maps s_maps = new Maps();             // derived instances  
		/// <summary>
		/// Every instance returns the single static Maps of this type, so all PartWidth companions
		/// share one set of display metadata rather than the LimitedNumber_Companion maps.
		/// </summary>
		protected override Maps _Maps { get { return s_maps; } }        // all instances
		#endregion  Mapping Data

		public PARCOMPANION_CY_PartWidth (PropertyItem prop, bool isRoot) :
			base (prop, isRoot)
			{ }

		public PARCOMPANION_CY_PartWidth (PARCOMPANION_CY_PartWidth src) :
			base(src)
			{ }

		/// <summary>
		/// Parameterless constructor leaves construction to the base default.
		/// </summary>
		public PARCOMPANION_CY_PartWidth ()
			{ }
		
		/// <summary>
		/// Runs once per type, before any instance or static member is used. Order matters: the
		/// reference name for the empty-string key is registered first, then display name,
		/// description and visibility, then base maps are merged, and only then is the reverse
		/// property-from-reference map built so it also covers entries pulled in by AddFromBase.
		/// </summary>
		static PARCOMPANION_CY_PartWidth ()
		{
			#region Mapping Rules
			////////////////////////////////////////////////////////
			// MAP DEFINITIONS (base and derived companion instances)
			//                 s_ functions are non-static and operate on an instance gotten from a prop!!
			// base companions already mapped to every variable
			// Non-Static => no non-static methods in base-classes
			// Static     => Not static in derived companions

			// each prop requires 1 reference name for mapping

			//																| non-static
			// From property to their functions                             
			// From property to their functions								| mapRefs, mapFuncToRefName[RefName] = funcName
			s_maps.referenceNameFromPropertyName.Add(
				                     s_name_INSTANCE,                       "INSTANCE");

			// single set of display names needed													        | non-static
			s_maps.AddDefaultDisplayName                                               (s_name_INSTANCE, 
				                                                                        Str.Part_Diameter.Cylindrical);
			// single set of descriptions											                        | non-static
			s_maps.AddDefaultDescription                                               (s_name_INSTANCE, 
				                        Str.The_diameter_of_the_cylindrical_cross_minus_section_of_the_imaged_part_in_the_same_units_as_the_camera_.distance_.Dflt);
			// any visibility rule parameter applies to all functions			                            | non-static
			s_maps.defaultVisibilityRuleFromName                                       [s_name_INSTANCE] = 
				                                                                                DisplayableParameter.ShowStates.InitialSetupParameter;
			// inherit all base-companion (LimitedNumber) maps
			s_maps															.AddFromBase(LimitedNumber_Companion.s_maps);

			// use all "references" above to create the unique "properties"
			foreach(var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(
					kvp.Value, kvp.Key);
			#endregion


		}


		#region Cloning
		/////////////////////
		PARCOMPANION_CY_PartWidth ICopyable<PARCOMPANION_CY_PartWidth>.getCopy ()
		{
			// Goes through the copy constructor, so the copy is built by base(src) rather than
			// from a property item.
			return new PARCOMPANION_CY_PartWidth (this);
		}
		#region ICopyable explicit implimentation
		/// <summary>
		/// Non-generic copy delegates to the typed copy so both interfaces yield the same kind of
		/// object.
		/// </summary>
		object ICopyable.getCopy_ ()
		{
			return ((ICopyable<PARCOMPANION_CY_PartWidth>)this).getCopy ();
		}
		#endregion ICopyable explicit implementation
		#endregion  Cloning

		
	}
}

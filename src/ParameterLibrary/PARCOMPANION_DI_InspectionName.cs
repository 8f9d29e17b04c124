/*
 * Describes a string value holding an assigned inspection's name to the property-description
 * system. A static constructor fills one shared Maps object with a display name, a description, a
 * visibility rule and a refresh flag, all under s_name_INSTANCE. Unlike the enum companions, it
 * registers no described type and adds no enum defaults.
 */
using System;
using GUIElementsLib;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib.Enhancements;
using ParameterLibrary;
using Misc.Collections;
using ParameterLib;
using Selmerix.Localization;
using LimitsLib.Constraints;
using Misc.Serialization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
	public class PARCOMPANION_DI_InspectionName : Companion_SimpleValue<System.String>, Misc.Copying.ICopyable<PARCOMPANION_DI_InspectionName>
	{
		/// <summary>
		/// Key for entries about the value itself; no property carries this name.
		/// </summary>
		private const string s_name_INSTANCE = "";
		


		/// <summary>
		/// Shared by every instance through _Maps.
		/// </summary>
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps{ get { return s_maps; } }

		public PARCOMPANION_DI_InspectionName(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		public PARCOMPANION_DI_InspectionName(PARCOMPANION_DI_InspectionName src)
			: base(src)
		{
		}

		public PARCOMPANION_DI_InspectionName()
		{}




		#region static defaults
        /// <summary>
        /// Runs once before first use and ends by building the reverse name map from the forward
        /// one, so every name entry has to be added before that loop.
        /// </summary>
        static PARCOMPANION_DI_InspectionName()
		{
			s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
		
			// make indirect name mapping:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");	// no property for the actual instance

			// --------------------------------------
			// Modify new and inherited defaults with this companion's specific values:
			// --------------------------------------


			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Assigned_Inspection.Dflt);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_inspection_that_has_been_assigned_to_the_distance_measurement_.Dflt);
			// Uses ShowParameterDisabled rather than ShowParameter as the default visibility rule.
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameterDisabled);
			// Changing the value asks for a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);


			// reverse map for convenience
			foreach (var pair in s_maps.referenceNameFromPropertyName)
			{ s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key); }
		}
		#endregion
		#region ICopyable<PARCOMPANION_DI_InspectionName> Members

		PARCOMPANION_DI_InspectionName Misc.Copying.ICopyable<PARCOMPANION_DI_InspectionName>.getCopy()
		{
			// Built by the copy constructor, which hands src to the base.
			return new PARCOMPANION_DI_InspectionName(this);
		}

		#endregion

		#region ICopyable Members

		object Misc.Copying.ICopyable.getCopy_()
		{
			// Delegates to the typed getCopy.
			return ((Misc.Copying.ICopyable<PARCOMPANION_DI_InspectionName>)this).getCopy();
		}

		#endregion
	}


}

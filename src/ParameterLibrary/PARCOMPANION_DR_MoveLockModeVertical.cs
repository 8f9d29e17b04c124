/*
 * Describes the DR_MoveLockModeVertical enum to the property-description system. A static
 * constructor fills one shared Maps object, under s_name_INSTANCE, with a display name, a
 * description, a visibility rule, a refresh flag and enum display defaults. It then registers this
 * class with the provider as that enum's companion. Instances only hand out the shared maps and
 * copy themselves.
 */
using System;
using GUIElementsLib;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib.Enhancements;
using ParameterLibrary;
using Misc.Collections;
using System.Drawing;
using ParameterLib;
using Selmerix.Localization;
using LimitsLib.Constraints;
using Misc.Serialization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    
	public class PARCOMPANION_DR_MoveLockModeVertical : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_DR_MoveLockModeVertical>
	{
		/// <summary>
		/// Key for entries that describe the value itself; no property has this name.
		/// </summary>
		private const string s_name_INSTANCE = "";
		


		/// <summary>
		/// One Maps object shared by all instances through _Maps.
		/// </summary>
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps{ get { return s_maps; } }
		private static readonly Type s_describesType;
		public override System.Type DescribesType { get { return s_describesType; } }


		public PARCOMPANION_DR_MoveLockModeVertical(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		public PARCOMPANION_DR_MoveLockModeVertical(PARCOMPANION_DR_MoveLockModeVertical src)
			: base(src)
		{
		}

		public PARCOMPANION_DR_MoveLockModeVertical()
		{}




		#region static defaults
        /// <summary>
        /// Runs once before first use. The reverse-map loop at the end only sees entries added
        /// above it, so new names belong before that loop.
        /// </summary>
        static PARCOMPANION_DR_MoveLockModeVertical()
		{
			s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
			s_describesType = typeof(DR_MoveLockModeVertical);
			// Registers this type with the shared provider as the describer of
			// DR_MoveLockModeVertical.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_DR_MoveLockModeVertical));
		
			// make indirect name mapping:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");	// no property for the actual instance

			// --------------------------------------
			// Modify new and inherited defaults with this companion's specific values:
			// --------------------------------------


			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Vertical_Lock_Mode.Region);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.How_do_you_want_the_regions_to_move_horizontally_with_respect_to_each_other_.Dflt);
			// Visible by default.
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
			// Changing this value requests a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// { add enum/Localizable associations for internalValue->displayValue
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(DR_MoveLockModeVertical));
			// }
			// reverse map for convenience

			foreach (var pair in s_maps.referenceNameFromPropertyName)
			{ s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key); }
		}
		#endregion
		#region ICopyable<PARCOMPANION_DR_MoveLockModeVertical> Members

		PARCOMPANION_DR_MoveLockModeVertical Misc.Copying.ICopyable<PARCOMPANION_DR_MoveLockModeVertical>.getCopy()
		{
			// Copy made by the copy constructor, which passes src to the base.
			return new PARCOMPANION_DR_MoveLockModeVertical(this);
		}

		#endregion

		#region ICopyable Members

		object Misc.Copying.ICopyable.getCopy_()
		{
			// Delegates to the typed getCopy.
			return ((Misc.Copying.ICopyable<PARCOMPANION_DR_MoveLockModeVertical>)this).getCopy();
		}

		#endregion
	}


}

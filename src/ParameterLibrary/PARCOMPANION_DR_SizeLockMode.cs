/*
 * Describes the DR_SizeLockMode enum to the property-description system. A static constructor
 * fills one shared Maps object, keyed by s_name_INSTANCE, with a display name, a description, a
 * visibility rule, a refresh flag and enum display defaults. It also registers this class with the
 * provider as the enum's companion. Instances expose those shared maps and copy themselves.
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
    
	public class PARCOMPANION_DR_SizeLockMode : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_DR_SizeLockMode>
	{
		/// <summary>
		/// Key for entries about the value as a whole rather than a property of it.
		/// </summary>
		private const string s_name_INSTANCE = "";
		


		/// <summary>
		/// All instances read this object through _Maps.
		/// </summary>
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps{ get { return s_maps; } }
		private static readonly Type s_describesType;
		public override System.Type DescribesType { get { return s_describesType; } }


		public PARCOMPANION_DR_SizeLockMode(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		public PARCOMPANION_DR_SizeLockMode(PARCOMPANION_DR_SizeLockMode src)
			: base(src)
		{
		}

		public PARCOMPANION_DR_SizeLockMode()
		{}




		#region static defaults
        /// <summary>
        /// Runs once before first use. Name mappings must be complete before the final loop, which
        /// adds each forward pair, reversed, to propertyNameFromReferenceName.
        /// </summary>
        static PARCOMPANION_DR_SizeLockMode()
		{
			s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
			s_describesType = typeof(DR_SizeLockMode);
			// Makes this the registered companion for DR_SizeLockMode.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_DR_SizeLockMode));
		
			// make indirect name mapping:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");	// no property for the actual instance

			// --------------------------------------
			// Modify new and inherited defaults with this companion's specific values:
			// --------------------------------------


			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Sizing_Lock_Mode.Region);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Set_the_region_sizing_mode_independent_size_together_enlarge_one_minus_shrink_the_other_.Dflt);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
			// A change to the value asks for a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// { add enum/Localizable associations for internalValue->displayValue
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(DR_SizeLockMode));
			// }
			// reverse map for convenience

			foreach (var pair in s_maps.referenceNameFromPropertyName)
			{ s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key); }
		}
		#endregion
		#region ICopyable<PARCOMPANION_DR_SizeLockMode> Members

		PARCOMPANION_DR_SizeLockMode Misc.Copying.ICopyable<PARCOMPANION_DR_SizeLockMode>.getCopy()
		{
			// Built by the copy constructor, which passes src to the base.
			return new PARCOMPANION_DR_SizeLockMode(this);
		}

		#endregion

		#region ICopyable Members

		object Misc.Copying.ICopyable.getCopy_()
		{
			// Untyped copy routed through the typed getCopy.
			return ((Misc.Copying.ICopyable<PARCOMPANION_DR_SizeLockMode>)this).getCopy();
		}

		#endregion
	}


}

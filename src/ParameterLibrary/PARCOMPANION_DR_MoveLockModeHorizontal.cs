/*
 * Describes the DR_MoveLockModeHorizontal enum to the property-description system. A static
 * constructor builds one shared Maps object with a display name, a description, a visibility rule,
 * a refresh flag and enum display defaults, all keyed by s_name_INSTANCE. It also registers this
 * class with the provider as the enum's companion. Instances expose the shared maps and can copy
 * themselves.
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
    
	public class PARCOMPANION_DR_MoveLockModeHorizontal : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_DR_MoveLockModeHorizontal>
	{
		/// <summary>
		/// Key used for entries about the value as a whole, since no property represents the
		/// instance.
		/// </summary>
		private const string s_name_INSTANCE = "";
		


		/// <summary>
		/// Every instance reads this same object through _Maps.
		/// </summary>
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps{ get { return s_maps; } }
		private static readonly Type s_describesType;
		public override System.Type DescribesType { get { return s_describesType; } }


		public PARCOMPANION_DR_MoveLockModeHorizontal(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		public PARCOMPANION_DR_MoveLockModeHorizontal(PARCOMPANION_DR_MoveLockModeHorizontal src)
			: base(src)
		{
		}

		public PARCOMPANION_DR_MoveLockModeHorizontal()
		{}




		#region static defaults
        /// <summary>
        /// Runs once before first use. All forward entries must exist before the closing loop,
        /// which swaps each key and value into propertyNameFromReferenceName.
        /// </summary>
        static PARCOMPANION_DR_MoveLockModeHorizontal()
		{
			s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
			s_describesType = typeof(DR_MoveLockModeHorizontal);
			// Pairs DR_MoveLockModeHorizontal with this companion type at the shared provider.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_DR_MoveLockModeHorizontal));
		
			// make indirect name mapping:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");	// no property for the actual instance

			// --------------------------------------
			// Modify new and inherited defaults with this companion's specific values:
			// --------------------------------------


			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Horizontal_Lock_Mode.Region);
			// Plain default text, not a formatted template.
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.How_do_you_want_the_regions_to_move_horizontally_with_respect_to_each_other_.Dflt);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
			// A change to this value triggers a visibility refresh request.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// { add enum/Localizable associations for internalValue->displayValue
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(DR_MoveLockModeHorizontal));
			// }
			// reverse map for convenience

			foreach (var pair in s_maps.referenceNameFromPropertyName)
			{ s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key); }
		}
		#endregion
		#region ICopyable<PARCOMPANION_DR_MoveLockModeHorizontal> Members

		PARCOMPANION_DR_MoveLockModeHorizontal Misc.Copying.ICopyable<PARCOMPANION_DR_MoveLockModeHorizontal>.getCopy()
		{
			// New object from the copy constructor, which passes src to the base.
			return new PARCOMPANION_DR_MoveLockModeHorizontal(this);
		}

		#endregion

		#region ICopyable Members

		object Misc.Copying.ICopyable.getCopy_()
		{
			// Untyped copy goes through the typed getCopy.
			return ((Misc.Copying.ICopyable<PARCOMPANION_DR_MoveLockModeHorizontal>)this).getCopy();
		}

		#endregion
	}


}

/*
 * Describes a Boolean companion whose display name and description come from localized Str entries
 * rather than fixed text, and whose initial visibility is InitialSetupParameter instead of
 * ShowParameter. Its static constructor fills one shared Maps table keyed by a single property
 * name mapped to INSTANCE, adds that key to the enable-parent and refresh-on-modified sets, then
 * derives the reverse name map.
 */
using System;
using System.Collections.Generic;

using Misc.PropertyDescriptionCompanion;

using Selmerix.Localization;

namespace ParameterLibrary
{
	public class PARCOMPANION_ScaleEnabled : Companion_SimpleValue<Boolean>, Misc.Copying.ICopyable<PARCOMPANION_ScaleEnabled>, Misc.Copying.ICopyable
	{
		private const string s_name_INSTANCE = "";
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		/// <summary>
		/// Base-class lookups go through this property, which must return this class's own s_maps
		/// since the field is redeclared per companion.
		/// </summary>
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return PARCOMPANION_ScaleEnabled.s_maps; } }

		public PARCOMPANION_ScaleEnabled(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_ScaleEnabled(PARCOMPANION_ScaleEnabled src) : base(src) { }
		public PARCOMPANION_ScaleEnabled() { }

		static PARCOMPANION_ScaleEnabled()
		{
			PARCOMPANION_ScaleEnabled.s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

			PARCOMPANION_ScaleEnabled.s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

			PARCOMPANION_ScaleEnabled.s_maps.AddDefaultDisplayName("", Str.Check_Scale.Dflt);
			PARCOMPANION_ScaleEnabled.s_maps.AddDefaultDescription("", Str.Enable_this_option_to_perform_checks_on_the_relative_size_minus_adjustment_between_inspected_and_template_.image_Enabling_this_option_reduces_inspection_speed_.Dflt);

			ParameterLib.DisplayableParameter.ShowStates visiInitial = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;
			PARCOMPANION_ScaleEnabled.s_maps.isEnableParentProperty.Add("");
			PARCOMPANION_ScaleEnabled.s_maps.defaultVisibilityRuleFromName.Add("", visiInitial);
			PARCOMPANION_ScaleEnabled.s_maps.requiresVisibilityRefreshOnModified.Add("");

			// Runs after every forward entry is added; a later addition would be missing from
			// propertyNameFromReferenceName.
			foreach (KeyValuePair<string, string> kvp in PARCOMPANION_ScaleEnabled.s_maps.referenceNameFromPropertyName)
				PARCOMPANION_ScaleEnabled.s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}

		#region ICopyable<PARCOMPANION_ScaleEnabled> Members
		/// <summary>
		/// Explicit interface member, so callers reach it only through an ICopyable reference.
		/// </summary>
		PARCOMPANION_ScaleEnabled Misc.Copying.ICopyable<PARCOMPANION_ScaleEnabled>.getCopy() { return new PARCOMPANION_ScaleEnabled(this); }
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_ScaleEnabled>)this).getCopy(); }
		#endregion
	}
}

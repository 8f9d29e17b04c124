/*
 * Defines the static metadata of a Boolean companion: its one property key maps to the reference
 * name INSTANCE, gets the display name NOT DISPLAYED, an empty description and the ShowParameter
 * visibility, and joins the isEnableParentProperty and requiresVisibilityRefreshOnModified sets.
 * The static constructor builds this Maps object once per class, the base class reads it through
 * _Maps, and the copy members clone through the copy constructor.
 */
using System;
using System.Collections.Generic;

using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary
{
	public class PARCOMPANION_RegistrationEnabled : Companion_SimpleValue<Boolean>, Misc.Copying.ICopyable<PARCOMPANION_RegistrationEnabled>, Misc.Copying.ICopyable
	{
		private const string s_name_INSTANCE = "";
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		/// <summary>
		/// Because s_maps is declared again in each companion class, this override is what directs
		/// base-class lookups to this class's own table.
		/// </summary>
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return PARCOMPANION_RegistrationEnabled.s_maps; } }

		public PARCOMPANION_RegistrationEnabled(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_RegistrationEnabled(PARCOMPANION_RegistrationEnabled src) : base(src) { }
		public PARCOMPANION_RegistrationEnabled() { }

		static PARCOMPANION_RegistrationEnabled()
		{
			PARCOMPANION_RegistrationEnabled.s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

			PARCOMPANION_RegistrationEnabled.s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

			PARCOMPANION_RegistrationEnabled.s_maps.AddDefaultDisplayName("", "NOT DISPLAYED");
			PARCOMPANION_RegistrationEnabled.s_maps.AddDefaultDescription("", "");

			ParameterLib.DisplayableParameter.ShowStates visiInitial = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			PARCOMPANION_RegistrationEnabled.s_maps.isEnableParentProperty.Add("");
			PARCOMPANION_RegistrationEnabled.s_maps.defaultVisibilityRuleFromName.Add("", visiInitial);
			PARCOMPANION_RegistrationEnabled.s_maps.requiresVisibilityRefreshOnModified.Add("");

			// Kept last: it inverts the finished forward map into propertyNameFromReferenceName,
			// so any entry added below it would lack a reverse lookup.
			foreach (KeyValuePair<string, string> kvp in PARCOMPANION_RegistrationEnabled.s_maps.referenceNameFromPropertyName)
				PARCOMPANION_RegistrationEnabled.s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}

		#region ICopyable<PARCOMPANION_RegistrationEnabled> Members
		PARCOMPANION_RegistrationEnabled Misc.Copying.ICopyable<PARCOMPANION_RegistrationEnabled>.getCopy() { return new PARCOMPANION_RegistrationEnabled(this); }
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_RegistrationEnabled>)this).getCopy(); }
		#endregion
	}
}

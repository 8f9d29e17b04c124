/*
 * Registers metadata for a Boolean companion whose localized Str text concerns a translation
 * check: that text supplies its display name and description, ShowParameter is its initial
 * visibility, and its one property key maps to the reference name INSTANCE. Because the table is
 * static and built in the static constructor, it is filled once before the type's first use and
 * shared by all instances, so the copy members only duplicate instance state through the copy
 * constructor.
 */
using System;
using System.Collections.Generic;

using Misc.PropertyDescriptionCompanion;

using Selmerix.Localization;

namespace ParameterLibrary
{
	public class PARCOMPANION_TranslationCheckEnabled : Companion_SimpleValue<Boolean>, Misc.Copying.ICopyable<PARCOMPANION_TranslationCheckEnabled>, Misc.Copying.ICopyable
	{
		private const string s_name_INSTANCE = "";
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return PARCOMPANION_TranslationCheckEnabled.s_maps; } }

		public PARCOMPANION_TranslationCheckEnabled(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_TranslationCheckEnabled(PARCOMPANION_TranslationCheckEnabled src) : base(src) { }
		/// <summary>
		/// Takes no PropertyItem, unlike the first constructor, so no property or root flag is
		/// passed to the base.
		/// </summary>
		public PARCOMPANION_TranslationCheckEnabled() { }

		static PARCOMPANION_TranslationCheckEnabled()
		{
			PARCOMPANION_TranslationCheckEnabled.s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

			PARCOMPANION_TranslationCheckEnabled.s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

			PARCOMPANION_TranslationCheckEnabled.s_maps.AddDefaultDisplayName("", Str.Check_Translation.Dflt);
			PARCOMPANION_TranslationCheckEnabled.s_maps.AddDefaultDescription("", Str.Enable_this_to_perform_checks_on_the_relative_translation_shift_between_inspected_and_template_image_.Dflt);

			ParameterLib.DisplayableParameter.ShowStates visiInitial = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			PARCOMPANION_TranslationCheckEnabled.s_maps.isEnableParentProperty.Add("");
			PARCOMPANION_TranslationCheckEnabled.s_maps.defaultVisibilityRuleFromName.Add("", visiInitial);
			PARCOMPANION_TranslationCheckEnabled.s_maps.requiresVisibilityRefreshOnModified.Add("");

			// Inverts the completed forward map; moving it above any Add would leave that name out
			// of the reverse lookup.
			foreach (KeyValuePair<string, string> kvp in PARCOMPANION_TranslationCheckEnabled.s_maps.referenceNameFromPropertyName)
				PARCOMPANION_TranslationCheckEnabled.s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}

		#region ICopyable<PARCOMPANION_TranslationCheckEnabled> Members
		PARCOMPANION_TranslationCheckEnabled Misc.Copying.ICopyable<PARCOMPANION_TranslationCheckEnabled>.getCopy() { return new PARCOMPANION_TranslationCheckEnabled(this); }
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_TranslationCheckEnabled>)this).getCopy(); }
		#endregion
	}
}

/*
 * Sets up a ButtonProperty entry whose display name comes from the TemplateMatch set and whose
 * description comes from Dflt. The static constructor fills one shared Maps set, and each instance
 * exposes that set through _Maps. Copies made through either ICopyable interface are built by the
 * copy constructor.
 */
using System.Collections.Generic;

using Misc;
using Misc.Reflection;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;

using Selmerix.Localization;
using PopupDialogLib;

using ParameterLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_TemplateViewTemplate : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_TemplateViewTemplate>, ICopyable
	{
		/// <summary>
		/// As a const, this key can be read by the static constructor no matter where it is
		/// declared.
		/// </summary>
		private const string s_name_INSTANCE = "";

		public PARCOMPANION_TemplateViewTemplate(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot)
		{
		}

		public PARCOMPANION_TemplateViewTemplate(PARCOMPANION_TemplateViewTemplate src) : base(src)
		{
		}

		public PARCOMPANION_TemplateViewTemplate()
		{
		}
		
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		
		static PARCOMPANION_TemplateViewTemplate()
		{
			Misc.PropertyDescriptionCompanion.CompanionBase.Maps maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

			maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

	        maps.AddDefaultDisplayName(s_name_INSTANCE, Str.View_Template_Image.TemplateMatch);
	        maps.AddDefaultDescription(s_name_INSTANCE, Str.Displays_the_currently_selected_template_image_.Dflt);

			DisplayableParameter.ShowStates instanceEditorVisibility = DisplayableParameter.ShowStates.ShowParameter;
			maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, instanceEditorVisibility);

			maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// The reverse lookup mirrors the forward map entry by entry, so it has to come after
			// the forward map is complete. A forward entry added after this loop would have no
			// reverse lookup.
			foreach (KeyValuePair<string, string> e in maps.referenceNameFromPropertyName)
			{
				maps.propertyNameFromReferenceName.Add(e.Value, e.Key);
			}

			s_maps = maps;
		}
		
		/// <summary>
		/// Every instance returns the same static set.
		/// </summary>
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
		
		PARCOMPANION_TemplateViewTemplate ICopyable<PARCOMPANION_TemplateViewTemplate>.getCopy()
		{
			return new PARCOMPANION_TemplateViewTemplate(this);
		}
		
		object ICopyable.getCopy_()
		{
			// The untyped copy delegates to the typed one, so both produce the same copy.
			return ((ICopyable<PARCOMPANION_TemplateViewTemplate>)this).getCopy();
		}
	}
}

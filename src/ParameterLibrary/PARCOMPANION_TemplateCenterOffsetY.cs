/*
 * Describes a limited-number parameter for the vertical center offset to the property display. The
 * static constructor registers its default display name, description and shown rule. It then
 * merges the maps of LimitedNumber_Companion and finally builds the reverse name lookup from the
 * completed reference-name map. Every instance shares that map set through _Maps.
 */
using InspectionManagerLib.Limits;
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ParameterLibrary {
	public class PARCOMPANION_TemplateCenterOffsetY
		: LimitedNumber_Companion, ICopyable<PARCOMPANION_TemplateCenterOffsetY> {

		/// <summary>
		/// Single key used by every map entry below.
		/// </summary>
		const string s_name_INSTANCE = "";

		/// <summary>
		/// Filled once by the static constructor and shared by all instances.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps => s_maps;

		public PARCOMPANION_TemplateCenterOffsetY(PropertyItem prop, bool isRoot) :
			base(prop, isRoot) {
		}

		public PARCOMPANION_TemplateCenterOffsetY(PARCOMPANION_TemplateCenterOffsetY src)
			: base(src) {
		}

		public PARCOMPANION_TemplateCenterOffsetY()
			: base() {
		}
		static PARCOMPANION_TemplateCenterOffsetY() {
			s_maps = new CompanionBase.Maps();

			#region Map Property Names to Reference Names
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			#endregion // Map Property Names to Reference Names


			#region INSTANCE
			s_maps.AddDefaultDisplayName(s_name_INSTANCE,
				Str.Offset_Center_Y.Dflt);

			s_maps.AddDefaultDescription(s_name_INSTANCE,
				Str.This_lets_you_set_a_different_center_for_the_result_of_this_registration_from_the_actual_center_of_the_.template_which_allows_you_to_use_this_registration_to_center_on_a_feature_that_is_offset_relative_from_.the_template_center_.Dflt);

			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,
					DisplayableParameter.ShowStates.ShowParameter);

			// Merges the base companion's map entries before the inverse loop, so anything it adds
			// to the reference-name map is inverted too.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

			#endregion // INSTANCE

			// Must follow every Add and merge, or later entries would lack a reverse lookup.
			foreach (KeyValuePair<string, string> p in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
			}
		}


		/// <summary>
		/// getCopy_ routes through this, so both copy interfaces produce a copy-constructed
		/// instance.
		/// </summary>
		PARCOMPANION_TemplateCenterOffsetY ICopyable<PARCOMPANION_TemplateCenterOffsetY>.getCopy() => new PARCOMPANION_TemplateCenterOffsetY(this);
		object ICopyable.getCopy_() => ((ICopyable<PARCOMPANION_TemplateCenterOffsetY>)this).getCopy();
	}
}

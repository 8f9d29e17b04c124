/*
 * Describes a limited-number parameter for the template center's x value to the property display.
 * The static constructor registers its display name and a composed description. It then merges the
 * maps of LimitedNumber_Companion and builds the reverse name lookup. All instances share that map
 * set through _Maps.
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
	public class PARCOMPANION_TemplateCenterX
		: LimitedNumber_Companion, ICopyable<PARCOMPANION_TemplateCenterX> {

		/// <summary>
		/// Key for each map entry of this companion.
		/// </summary>
		const string s_name_INSTANCE = "";

		/// <summary>
		/// Built once in the static constructor; _Maps returns it for every instance.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps => s_maps;

		public PARCOMPANION_TemplateCenterX(PropertyItem prop, bool isRoot) :
			base(prop, isRoot) {
		}

		public PARCOMPANION_TemplateCenterX(PARCOMPANION_TemplateCenterX src)
			: base(src) {
		}

		public PARCOMPANION_TemplateCenterX()
			: base() {
		}
		static PARCOMPANION_TemplateCenterX() {
			s_maps = new CompanionBase.Maps();

			#region Map Property Names to Reference Names
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			#endregion // Map Property Names to Reference Names


			#region INSTANCE
			s_maps.AddDefaultDisplayName(s_name_INSTANCE,
				Str.Template_Center_X.TemplateMatch);

			// Msg.S combines the description key with the Compute_Center key, so the text refers
			// to that option.
			s_maps.AddDefaultDescription(s_name_INSTANCE,
				Msg.S(Str.Set_the_explicit_x_minus_coordinate_of_the_center_here_unless_R0_is_enabled_.Dflt,
					Str.Compute_Center.Dflt));

			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,
					DisplayableParameter.ShowStates.ShowParameter);

			// Merges the base companion's entries before the inverse loop runs.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

			#endregion // INSTANCE

			// Last step, so every reference name present, merged ones included, gets a reverse
			// entry.
			foreach (KeyValuePair<string, string> p in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
			}
		}


		/// <summary>
		/// getCopy_ delegates here, so both copy paths build via the copy constructor.
		/// </summary>
		PARCOMPANION_TemplateCenterX ICopyable<PARCOMPANION_TemplateCenterX>.getCopy() => new PARCOMPANION_TemplateCenterX(this);
		object ICopyable.getCopy_() => ((ICopyable<PARCOMPANION_TemplateCenterX>)this).getCopy();
	}
}

/*
 * Describes one button-valued parameter whose shown name can be replaced at run time. The static
 * constructor builds the shared map set with the default name, description, shown rule and refresh
 * flag, then the reverse lookup. SetOverrideDisplayName stores a per-instance message.
 * GetPropertyDisplayName returns that message when set, and the default name otherwise.
 */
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
	public class PARCOMPANION_SelectOrientAngle : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_SelectOrientAngle> {
		/// <summary>
		/// Key under which every map entry is registered.
		/// </summary>
		const string s_name_INSTANCE = "";

		#region members
		/// <summary>
		/// Per-instance display name; null means the default name is used.
		/// </summary>
		Msg m_ovrDisplayName;
		#endregion members

		/// <summary>
		/// Passing null restores the default name, because GetPropertyDisplayName checks for null.
		/// </summary>
		public void SetOverrideDisplayName(Msg ovr) {
			m_ovrDisplayName = ovr;
		}

		protected static readonly CompanionBase.Maps s_maps;
		/// <summary>
		/// Every instance shares this static map set, unlike m_ovrDisplayName, which is per
		/// instance.
		/// </summary>
		protected override CompanionBase.Maps _Maps => s_maps;

		public PARCOMPANION_SelectOrientAngle(PropertyItem prop, bool isRoot) :
			base(prop, isRoot) {
		}

		public PARCOMPANION_SelectOrientAngle(PARCOMPANION_SelectOrientAngle src)
			: base(src) {
		}

		public PARCOMPANION_SelectOrientAngle()
			: base() {
		}
		static PARCOMPANION_SelectOrientAngle() {
			s_maps = new CompanionBase.Maps();

			#region Map Property Names to Reference Names
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			#endregion // Map Property Names to Reference Names


			#region INSTANCE
			s_maps.AddDefaultDisplayName(s_name_INSTANCE,
				Str.Select_Offset_Angle.Dflt);

			s_maps.AddDefaultDescription(s_name_INSTANCE,
				Str.Click_the_button_to_start_selecting_then_click_in_the_image_to_select_where_the_orientation_should_point_to_.Dflt);

			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			#endregion // INSTANCE

			foreach (KeyValuePair<string, string> p in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
			}
		}

		/// <summary>
		/// Ignores both context and propertyNamePath, so every path of this companion gets the same
		/// name.
		/// </summary>
		public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath) {
			if (m_ovrDisplayName == null) {
				// Without an override, translates the same default key that the static constructor
				// registered.
				return Msg.F(Str.Select_Offset_Angle.Dflt).ToTranslatedString();
			}
			// An override replaces the registered default whenever it is set.
			return m_ovrDisplayName.ToTranslatedString();
		}

		/// <summary>
		/// getCopy_ delegates here, so both copy paths go through the copy constructor.
		/// </summary>
		PARCOMPANION_SelectOrientAngle ICopyable<PARCOMPANION_SelectOrientAngle>.getCopy() => new PARCOMPANION_SelectOrientAngle(this);
		object ICopyable.getCopy_() => ((ICopyable<PARCOMPANION_SelectOrientAngle>)this).getCopy();
	}
}

/*
 * Describes one boolean angle option to the property display. It is shown by default and requests
 * a visibility refresh when changed. The static constructor fills one shared map set with its
 * names, description and rules, then builds the reverse lookup. Every instance returns that map
 * set through _Maps.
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
	public class PARCOMPANION_Flip180 : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_Flip180> {
		/// <summary>
		/// Key for each map entry of this companion.
		/// </summary>
		const string s_name_INSTANCE = "";

		/// <summary>
		/// Readonly and static, so it is assigned only in the static constructor and shared by all
		/// instances.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps => s_maps;

		public PARCOMPANION_Flip180(PropertyItem prop, bool isRoot) :
			base(prop, isRoot) {
		}

		public PARCOMPANION_Flip180(PARCOMPANION_Flip180 src)
			: base(src) {
		}

		public PARCOMPANION_Flip180()
			: base() {
		}
		static PARCOMPANION_Flip180() {
			s_maps = new CompanionBase.Maps();

			#region Map Property Names to Reference Names
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			#endregion // Map Property Names to Reference Names


			#region INSTANCE
			s_maps.AddDefaultDisplayName(s_name_INSTANCE,
				Str.Flip_Angle_180_degree_.AngleOption);

			s_maps.AddDefaultDescription(s_name_INSTANCE,
				Str.Adds_180_degree_to_this_angle_before_taking_the_difference_This_allows_aligning_the_angles_as_desired_.for_example_to_have_them_pointing_in_the_same_direction_before_processing_.AngleOption);

			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,
					DisplayableParameter.ShowStates.ShowParameter);
			// A change to this value requests a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			#endregion // INSTANCE

			// Runs after all reference names are registered, so each gets a reverse entry.
			foreach (KeyValuePair<string, string> p in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
			}
		}

		/// <summary>
		/// getCopy_ routes through this, so both copy interfaces yield the same copy.
		/// </summary>
		PARCOMPANION_Flip180 ICopyable<PARCOMPANION_Flip180>.getCopy() => new PARCOMPANION_Flip180(this);
		object ICopyable.getCopy_() => ((ICopyable<PARCOMPANION_Flip180>)this).getCopy();
	}
}

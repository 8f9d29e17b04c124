/*
 * Describes one boolean parameter to the property display. It starts hidden and requests a
 * visibility refresh when modified. The static constructor builds one map set that all instances
 * share through _Maps, ending with the reverse name lookup.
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
	public class PARCOMPANION_DualOffsets : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_DualOffsets> {
		/// <summary>
		/// Single key shared by every map entry this companion registers.
		/// </summary>
		const string s_name_INSTANCE = "";

		/// <summary>
		/// Assigned once in the static constructor and shared by all instances.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps => s_maps;

		public PARCOMPANION_DualOffsets(PropertyItem prop, bool isRoot) :
			base(prop, isRoot) {
		}

		public PARCOMPANION_DualOffsets(PARCOMPANION_DualOffsets src)
			: base(src) {
		}

		public PARCOMPANION_DualOffsets()
			: base() {
		}
		static PARCOMPANION_DualOffsets() {
			s_maps = new CompanionBase.Maps();

			#region Map Property Names to Reference Names
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			#endregion // Map Property Names to Reference Names


			#region INSTANCE
			s_maps.AddDefaultDisplayName(s_name_INSTANCE,
				Str.Use_Separate_Offsets.Dflt);

			s_maps.AddDefaultDescription(s_name_INSTANCE,
				Str.When_enabled_each_separate_set_of_vertices_gets_their_own_offset_.Dflt);

			// The default rule hides this entry, unlike the button and angle companions that start
			// shown.
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.HideParameter);
			// A change to this value asks for visibility to be re-evaluated.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			#endregion // INSTANCE

			// Inverts the reference-name map last, so every pair added above gets a reverse
			// lookup.
			foreach (KeyValuePair<string, string> p in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
			}
		}



		/// <summary>
		/// getCopy_ delegates here, so both copy interfaces produce a copy-constructed instance.
		/// </summary>
		PARCOMPANION_DualOffsets ICopyable<PARCOMPANION_DualOffsets>.getCopy() => new PARCOMPANION_DualOffsets(this);
		object ICopyable.getCopy_() => ((ICopyable<PARCOMPANION_DualOffsets>)this).getCopy();
	}
}

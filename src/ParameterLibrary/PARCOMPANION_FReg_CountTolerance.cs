/*
 * Describes a range parameter, built on RangeWithRetroSpec_Companion, to the property display. The
 * static constructor registers the entry's display name, description and shown rule, merges the
 * base companion's maps, then builds the reverse name lookup. All instances share that map set
 * through _Maps. GetCurrentDisplayName exposes the display name for this entry without callers
 * needing the key.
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
	public class PARCOMPANION_FReg_CountTolerance :
		RangeWithRetroSpec_Companion, ICopyable<PARCOMPANION_FReg_CountTolerance> {

		/// <summary>
		/// Key shared by all map entries; GetCurrentDisplayName also looks up by it.
		/// </summary>
		const string s_name_INSTANCE = "";

		/// <summary>
		/// One map set per class, filled once and shared by every instance.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps => s_maps;

		public PARCOMPANION_FReg_CountTolerance(PropertyItem prop, bool isRoot) :
			base(prop, isRoot) {
		}

		public PARCOMPANION_FReg_CountTolerance(PARCOMPANION_FReg_CountTolerance src)
			: base(src) {
		}

		public PARCOMPANION_FReg_CountTolerance()
			: base() {
		}
		static PARCOMPANION_FReg_CountTolerance() {
			s_maps = new CompanionBase.Maps();


			#region Map Property Names to Reference Names
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			#endregion // Map Property Names to Reference Names

			#region INSTANCE

			s_maps.AddDefaultDisplayName(s_name_INSTANCE,
				Str.Allowed_Cluster_Counts.FeatureParameter);

			s_maps.AddDefaultDescription(s_name_INSTANCE,
				Str.The_inspection_fails_if_the_number_of_clusters_is_outside_this_range_.Feature);

			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,
					DisplayableParameter.ShowStates.ShowParameter);
			// Merges the base range companion's entries; it comes before the inverse loop so any
			// reference names it adds get reverse lookups too.
			s_maps.AddFromBase(RangeWithRetroSpec_Companion.s_maps);
			#endregion // INSTANCE

			// Inverts the finished reference-name map; keep it after every Add and merge.
			foreach (KeyValuePair<string, string> p in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
			}
		}

		//
		// Summary:
		//     Returns just the display name based on the current state.
		//
		// Returns:
		//     The a string that represents the display name for given state.
		public string GetCurrentDisplayName() {
			// Passes this companion itself as the context and the instance key, so the name
			// reflects the current state rather than only the registered default.
			return base.GetPropertyDisplayName(this, s_name_INSTANCE);
		}

		/// <summary>
		/// getCopy_ delegates here, so both copy paths produce a copy-constructed instance.
		/// </summary>
		PARCOMPANION_FReg_CountTolerance ICopyable<PARCOMPANION_FReg_CountTolerance>.getCopy() => new PARCOMPANION_FReg_CountTolerance(this);
		object ICopyable.getCopy_() => ((ICopyable<PARCOMPANION_FReg_CountTolerance>)this).getCopy();
	}
}

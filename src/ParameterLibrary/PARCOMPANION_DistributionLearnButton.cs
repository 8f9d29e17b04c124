/*
 * Describes one button-valued parameter to the property display. A static constructor fills a
 * single map set with the entry's reference name, default display name and description, visibility
 * rule and refresh flag. It then builds the reverse name lookup. Every instance returns that same
 * map set through _Maps, and copies come from the copy constructor.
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
	public class PARCOMPANION_DistributionLearnButton : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_DistributionLearnButton> {
		/// <summary>
		/// Key under which every map entry of this companion is registered; the display-name,
		/// description and visibility maps all use this same key.
		/// </summary>
		const string s_name_INSTANCE = "";

		/// <summary>
		/// Readonly, so it can only be assigned in the static constructor, which the runtime runs
		/// once before the type is first used.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps => s_maps;

		public PARCOMPANION_DistributionLearnButton(PropertyItem prop, bool isRoot) :
			base(prop, isRoot) {
		}

		public PARCOMPANION_DistributionLearnButton(PARCOMPANION_DistributionLearnButton src)
			: base(src) {
		}

		public PARCOMPANION_DistributionLearnButton()
			: base() {
		}
		static PARCOMPANION_DistributionLearnButton() {
			s_maps = new CompanionBase.Maps();

			#region Map Property Names to Reference Names
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			#endregion // Map Property Names to Reference Names


			#region INSTANCE
			s_maps.AddDefaultDisplayName(s_name_INSTANCE,
				Str.Learn.Dflt);

			s_maps.AddDefaultDescription(s_name_INSTANCE,
				Str.Learns_the_nominal_color_or_gray_scale_distribution_.Dflt);

			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
			// Flags the entry so that changing it requests a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			#endregion // INSTANCE

			// Runs after every reference name is added, so the inverse map covers each one; two
			// property names sharing one reference name would collide here.
			foreach (KeyValuePair<string, string> p in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
			}
		}

		/// <summary>
		/// The non-generic getCopy_ below routes through this, so both copy paths build a new
		/// instance via the copy constructor.
		/// </summary>
		PARCOMPANION_DistributionLearnButton ICopyable<PARCOMPANION_DistributionLearnButton>.getCopy() => new PARCOMPANION_DistributionLearnButton(this);
		object ICopyable.getCopy_() => ((ICopyable<PARCOMPANION_DistributionLearnButton>)this).getCopy();
	}
}

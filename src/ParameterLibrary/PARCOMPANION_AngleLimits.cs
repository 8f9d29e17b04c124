/*
 * Supplies static metadata for an angle tolerance interval. The static constructor registers a
 * display name, description and visibility for the value itself under the empty property name. It
 * then merges in the maps of ToleranceIntervalWithNominal2_Companion before deriving the reverse
 * name lookup. Instances read the result through _Maps, and copies go through the copy
 * constructor.
 */
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;

namespace ParameterLibrary {
	public class PARCOMPANION_AngleLimits : ToleranceIntervalWithNominal2_Companion, Misc.Copying.ICopyable<PARCOMPANION_AngleLimits>, Misc.Copying.ICopyable {
		private const string s_name_INSTANCE = "";

		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }


		public PARCOMPANION_AngleLimits(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		public PARCOMPANION_AngleLimits(PARCOMPANION_AngleLimits src) : base(src) { }

		public PARCOMPANION_AngleLimits() { }

		static PARCOMPANION_AngleLimits() {
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");


			s_maps.AddDefaultDisplayName("",
				Str.Angle_Limits.Dflt);

			s_maps.AddDefaultDescription("",
				Str.The_edges_found_in_each_region_are_averaged_to_a_center_line_The_angle_that_this_line_forms_with_the_.vertical_is_compared_against_the_limits_.Dflt);


			s_maps.AddDefaultVisibility("",
				ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

			// The base type's name is needed here because the unqualified s_maps is this class's
			// own field, which hides the base field of the same name.
			s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);


			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
			}

		}

		PARCOMPANION_AngleLimits Misc.Copying.ICopyable<PARCOMPANION_AngleLimits>.getCopy() { return new PARCOMPANION_AngleLimits(this); }

		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_AngleLimits>)this).getCopy(); }

	}
}

/*
 * Supplies static metadata for a limited numeric detection sensitivity whose base is
 * LimitedNumberWithRetroSpec_Companion. The static constructor registers its display name,
 * description and visibility under the empty property name, merges the base class's maps and then
 * builds the reverse name lookup. Instances read that shared object through _Maps.
 */
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary {
	public class PARCOMPANION_NylonDetectionThreshold : LimitedNumberWithRetroSpec_Companion, Misc.Copying.ICopyable<PARCOMPANION_NylonDetectionThreshold>, Misc.Copying.ICopyable {
		private const string s_name_INSTANCE = "";

		protected static readonly CompanionBase.Maps s_maps;
		/// <summary>
		/// Returning this class's static maps, not the base's, is what makes the entries below
		/// apply to instances of this class.
		/// </summary>
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }


		public PARCOMPANION_NylonDetectionThreshold(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		public PARCOMPANION_NylonDetectionThreshold(PARCOMPANION_NylonDetectionThreshold src) : base(src) { }

		public PARCOMPANION_NylonDetectionThreshold() { }

		static PARCOMPANION_NylonDetectionThreshold() {
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");


			s_maps.AddDefaultDisplayName("",
				Str.Nylon_Detection.Inspection);

			s_maps.AddDefaultDescription("",
				Str.Sets_the_sensitivity_for_the_detection_of_the_nylon_barrier_.Dflt);


			s_maps.AddDefaultVisibility("",
				ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

			// The maps are merged from the direct
			// retro-spec base class.
			s_maps.AddFromBase(LimitedNumberWithRetroSpec_Companion.s_maps);


			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
			}

		}

		/// <summary>
		/// The copy is made through the copy constructor, which passes the source straight to the
		/// base copy constructor.
		/// </summary>
		PARCOMPANION_NylonDetectionThreshold Misc.Copying.ICopyable<PARCOMPANION_NylonDetectionThreshold>.getCopy() { return new PARCOMPANION_NylonDetectionThreshold(this); }

		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_NylonDetectionThreshold>)this).getCopy(); }

	}
}

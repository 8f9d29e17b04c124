/*
 * Supplies static metadata for an on/off switch that enables the feature area check. The static
 * constructor fills one shared Maps object with a display name, description and visibility under
 * the empty property name. It also lists that name as an enable parent that requires a visibility
 * refresh on change.
 */
using Misc.PropertyDescriptionCompanion;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix.Localization;

namespace ParameterLibrary {
	public class PARCOMPANION_FReg_AreaCheckEnabled : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_FReg_AreaCheckEnabled>, Misc.Copying.ICopyable {
		private const string s_name_INSTANCE = "";

		protected static readonly CompanionBase.Maps s_maps;
		/// <summary>
		/// This override returns this class's static maps, so lookups from any instance see the
		/// entries filled in by the static constructor below.
		/// </summary>
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }


		public PARCOMPANION_FReg_AreaCheckEnabled(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		public PARCOMPANION_FReg_AreaCheckEnabled(PARCOMPANION_FReg_AreaCheckEnabled src) : base(src) { }

		public PARCOMPANION_FReg_AreaCheckEnabled() { }

		static PARCOMPANION_FReg_AreaCheckEnabled() {
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");


			s_maps.AddDefaultDisplayName("",
				Str.Check_Feature_Area.FeatureRegistration);

			s_maps.AddDefaultDescription("",
				Str.Enable_to_validate_the_area_of_the_feature_.Feature);


			s_maps.AddDefaultVisibility("",
				ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

			s_maps.isEnableParentProperty.Add("");

			s_maps.requiresVisibilityRefreshOnModified.Add("");


			// The loop runs after all the Add calls, so the reverse map is complete.
			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
			}

		}

		PARCOMPANION_FReg_AreaCheckEnabled Misc.Copying.ICopyable<PARCOMPANION_FReg_AreaCheckEnabled>.getCopy() { return new PARCOMPANION_FReg_AreaCheckEnabled(this); }

		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_FReg_AreaCheckEnabled>)this).getCopy(); }

	}
}

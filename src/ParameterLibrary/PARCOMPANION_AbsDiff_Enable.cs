/*
 * Supplies the static metadata for one on/off setting. The static constructor fills a single
 * shared Maps object with a display name, description and visibility, all keyed by the empty
 * property name. It also lists that name as an enable parent that needs a visibility refresh when
 * modified. Every instance reads that object through _Maps.
 */
using Misc.PropertyDescriptionCompanion;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix.Localization;

namespace ParameterLibrary {
	public class PARCOMPANION_AbsDiff_Enable : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_AbsDiff_Enable>, Misc.Copying.ICopyable {
		private const string s_name_INSTANCE = "";

		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }


		public PARCOMPANION_AbsDiff_Enable(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		public PARCOMPANION_AbsDiff_Enable(PARCOMPANION_AbsDiff_Enable src) : base(src) { }

		public PARCOMPANION_AbsDiff_Enable() { }

		static PARCOMPANION_AbsDiff_Enable() {
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");


			s_maps.AddDefaultDisplayName("",
				Str.Enable_Absolute_Difference.Enhancement);

			s_maps.AddDefaultDescription("",
				Str.Enables_the_absolute_difference_enhancement_.Dflt);


			s_maps.AddDefaultVisibility("",
				ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

			s_maps.isEnableParentProperty.Add("");

			s_maps.requiresVisibilityRefreshOnModified.Add("");


			// This loop runs last and reads from the forward map, so the reverse map holds every
			// reference name added above; anything added after the loop would be missing from it.
			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
			}

		}

		PARCOMPANION_AbsDiff_Enable Misc.Copying.ICopyable<PARCOMPANION_AbsDiff_Enable>.getCopy() { return new PARCOMPANION_AbsDiff_Enable(this); }

		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_AbsDiff_Enable>)this).getCopy(); }

	}
}

/*
 * Supplies static metadata for the EFeatureSelectionLogic enum and, when the class is first used,
 * registers itself with Provider as the companion for that type. The shared Maps gets a display
 * name, a description, a visibility, a refresh flag and enum defaults under the empty property
 * name. The reverse lookup is then derived from the forward map.
 */
using Misc.PropertyDescriptionCompanion;
using System;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix.Localization;

namespace ParameterLibrary {
	public class PARCOMPANION_FeatureSelectionLogic : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_FeatureSelectionLogic>, Misc.Copying.ICopyable {
		private const string s_name_INSTANCE = "";

		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		private static readonly Type s_describesType;
		public override Type DescribesType { get { return s_describesType; } }

		public PARCOMPANION_FeatureSelectionLogic(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		public PARCOMPANION_FeatureSelectionLogic(PARCOMPANION_FeatureSelectionLogic src) : base(src) { }

		public PARCOMPANION_FeatureSelectionLogic() { }

		static PARCOMPANION_FeatureSelectionLogic() {
			s_maps = new CompanionBase.Maps();

			{	// Register this companion as the default used for a particular type
				// s_describesType is set before registering so that DescribesType and the Provider
				// entry name the same type.
				s_describesType = typeof(EFeatureSelectionLogic);
				Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_FeatureSelectionLogic));
			}

			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");


			s_maps.AddDefaultDisplayName("",
				Str.Feature_Selection_Logic.Dflt);

			s_maps.AddDefaultDescription("",
				"");


			s_maps.AddDefaultVisibility("",
				ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

			s_maps.requiresVisibilityRefreshOnModified.Add("");

			s_maps.AddEnumDefaults("", typeof(EFeatureSelectionLogic));


			// This is done after every Add so that the reverse map, from reference name back to
			// property name, covers all entries; here INSTANCE maps back to the empty name.
			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
			}

		}

		PARCOMPANION_FeatureSelectionLogic Misc.Copying.ICopyable<PARCOMPANION_FeatureSelectionLogic>.getCopy() { return new PARCOMPANION_FeatureSelectionLogic(this); }

		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_FeatureSelectionLogic>)this).getCopy(); }

	}
}

/*
 * Supplies static metadata for the ColorLABTechnique enum and registers itself with Provider as
 * that type's default companion. The static constructor first records the described type. It then
 * fills the shared Maps with a display name, a description, InitialSetupParameter visibility, a
 * refresh flag and enum defaults, all under the empty property name, before building the reverse
 * name lookup.
 */
using Misc.PropertyDescriptionCompanion;
using System;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix.Localization;

namespace ParameterLibrary {
	public class PARCOMPANION_ColorLAB_Technique : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_ColorLAB_Technique>, Misc.Copying.ICopyable {
		private const string s_name_INSTANCE = "";

		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		private static readonly Type s_describesType;
		public override Type DescribesType { get { return s_describesType; } }

		public PARCOMPANION_ColorLAB_Technique(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		public PARCOMPANION_ColorLAB_Technique(PARCOMPANION_ColorLAB_Technique src) : base(src) { }

		public PARCOMPANION_ColorLAB_Technique() { }

		/// <summary>
		/// A static constructor runs once, on the first use of this class, so the Provider
		/// registration does not exist until something touches this type.
		/// </summary>
		static PARCOMPANION_ColorLAB_Technique() {
			s_maps = new CompanionBase.Maps();

			{	// Register this companion as the default used for a particular type
				s_describesType = typeof(ColorLABTechnique);
				Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_ColorLAB_Technique));
			}

			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");


			s_maps.AddDefaultDisplayName("",
				Str.Conversion.Color);

			s_maps.AddDefaultDescription("",
				"");


			s_maps.AddDefaultVisibility("",
				ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter);

			s_maps.requiresVisibilityRefreshOnModified.Add("");

			// This takes the same enum type that is stored in s_describesType and registered
			// above.
			s_maps.AddEnumDefaults("", typeof(ColorLABTechnique));


			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
			}
		}

		PARCOMPANION_ColorLAB_Technique Misc.Copying.ICopyable<PARCOMPANION_ColorLAB_Technique>.getCopy() { return new PARCOMPANION_ColorLAB_Technique(this); }

		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_ColorLAB_Technique>)this).getCopy(); }

	}
}

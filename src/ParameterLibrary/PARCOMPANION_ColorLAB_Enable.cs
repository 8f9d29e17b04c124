/*
 * Supplies static metadata for an on/off colour conversion enhancement. The static constructor
 * stores a visibility, a display name and a multi-paragraph description for the value itself under
 * the empty property name. It also flags that name as an enable parent needing a visibility
 * refresh when modified. Instances share the Maps object through _Maps.
 */
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary {
	public class PARCOMPANION_ColorLAB_Enable : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_ColorLAB_Enable>, Misc.Copying.ICopyable {
		private const string s_name_INSTANCE = "";

		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }


		public PARCOMPANION_ColorLAB_Enable(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		public PARCOMPANION_ColorLAB_Enable(PARCOMPANION_ColorLAB_Enable src) : base(src) { }

		public PARCOMPANION_ColorLAB_Enable() { }

		static PARCOMPANION_ColorLAB_Enable() {
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");


			s_maps.AddDefaultDisplayName("",
				"");

			// The description is a list of three messages separated by pairs of NewLine spacers,
			// which leaves a blank line between paragraphs. The second and third messages each
			// carry one extra localized term beside their text, and the whole list goes through
			// ToRecursiveList before it is stored.
			s_maps.AddDefaultDescription("",
				Msg.List(
					Msg.S(Str.Converts_RGB_Red_minus_Green_minus_Blue_color_coordinates_to_a_different_representation_more_suitable_.for_color_variation_detection_.ColorConversion),
					SpacingMsg.NewLine,
					SpacingMsg.NewLine,
					Msg.S(Str.It_is_recommended_to_apply_this_enhancement_before_inspections_that_rely_on_statistics_of_variations_.between_pixels_such_as_enhancements_of_type_R0_.ColorConversion,
							Str.Template_Difference.Dflt),
					SpacingMsg.NewLine,
					SpacingMsg.NewLine,
					Msg.S(Str.Do_NOT_add_this_when_followed_by_an_inspection_of_type_R0_.ColorConversion,
							Term.Distribution.Dflt)
				).ToRecursiveList()
			);

			s_maps.AddDefaultVisibility("",
				ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

			s_maps.isEnableParentProperty.Add("");

			s_maps.requiresVisibilityRefreshOnModified.Add("");


			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
			}

		}

		PARCOMPANION_ColorLAB_Enable Misc.Copying.ICopyable<PARCOMPANION_ColorLAB_Enable>.getCopy() { return new PARCOMPANION_ColorLAB_Enable(this); }

		/// <summary>
		/// This delegates to the typed getCopy, so both interface paths produce the same kind of
		/// new instance.
		/// </summary>
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_ColorLAB_Enable>)this).getCopy(); }

	}
}

/*
 * Describes an on/off parameter for highlighting classified segments. The static constructor fills
 * this class's own maps with its reference name, display name, description and visibility rules,
 * and _Maps hands those maps to the inherited Companion_SimpleValue<bool> logic. The copy members
 * clone an instance through the copy constructor.
 */
using System.Linq;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace ParameterLibrary
{
	public class PARCOMPANION_FHS_ShowSegmentClassificationHighlight : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_FHS_ShowSegmentClassificationHighlight>
	{
		const string s_name_INSTANCE = "";
		/// <summary>
		/// Hides any s_maps of the base class, so these tables stay separate from those of the
		/// other companions.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		//Constructors:
		public PARCOMPANION_FHS_ShowSegmentClassificationHighlight(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_FHS_ShowSegmentClassificationHighlight(PARCOMPANION_FHS_ShowSegmentClassificationHighlight src) : base(src) { }
		public PARCOMPANION_FHS_ShowSegmentClassificationHighlight() : base() { }

		static PARCOMPANION_FHS_ShowSegmentClassificationHighlight()
		{
			//Add reference names:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Add default display names:
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Segment_Highlights.FHS);

			//Add default descriptions:
			RecursiveMsgList description = new RecursiveMsgList();
			// The description has the same two paragraphs as the segment-color companion's, split
			// by two NewLine spacers into a blank line; only the display name tells the two
			// parameters apart.
			description.Add(Msg.S(Str.Shows_the_segments_color_coded_to_indicate_their_class_.FHS));
			description.Add(SpacingMsg.NewLine);
			description.Add(SpacingMsg.NewLine);
			description.Add(Msg.S(Str.Display_the_legend_for_details_click_the_results_window_then_the_legend_button_.Dflt));
			s_maps.AddDefaultDescription(s_name_INSTANCE, description);

			//Add visiblility rules:
			const ParameterLib.DisplayableParameter.ShowStates s_defaultVisibility_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_defaultVisibility_INSTANCE);
			// Flagged in requiresVisibilityRefreshOnModified, so edits to this value are marked as
			// needing a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			//Setup the property-path mapping from every value in referenceNameFromPropertyName:
			foreach (var kvp_refNameFromPropPath in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp_refNameFromPropPath.Value, kvp_refNameFromPropPath.Key);
		}

		#region ICopyable
		/// <summary>
		/// The copy constructor has no fields of its own to copy, so the clone carries only base
		/// state.
		/// </summary>
		PARCOMPANION_FHS_ShowSegmentClassificationHighlight ICopyable<PARCOMPANION_FHS_ShowSegmentClassificationHighlight>.getCopy()
		{
			return new PARCOMPANION_FHS_ShowSegmentClassificationHighlight(this);
		}
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_FHS_ShowSegmentClassificationHighlight>)this).getCopy();
		}
		#endregion
	}
}

/*
 * Describes an on/off parameter that shows segments in class colors. The static constructor
 * registers its reference name, display name, a two-part description and visibility rules in this
 * class's own maps, and _Maps exposes those maps to the inherited Companion_SimpleValue<bool>
 * logic. The copy members clone an instance through the copy constructor.
 */
using System.Linq;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace ParameterLibrary
{
	public class PARCOMPANION_FHS_ShowSegmentClassification : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_FHS_ShowSegmentClassification>
	{
		const string s_name_INSTANCE = "";
		protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();

		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		//Constructors:
		public PARCOMPANION_FHS_ShowSegmentClassification(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_FHS_ShowSegmentClassification(PARCOMPANION_FHS_ShowSegmentClassification src) : base(src) { }
		public PARCOMPANION_FHS_ShowSegmentClassification() : base() { }

		static PARCOMPANION_FHS_ShowSegmentClassification()
		{
			//Add reference names:
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			//Add default display names:
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Segment_Colors.FHS);

			//Add default descriptions:
			RecursiveMsgList description = new RecursiveMsgList();
			// The description is a list of messages: the class-color sentence, then two NewLine
			// spacers that leave a blank line, then the legend hint.
			description.Add(Msg.S(Str.Shows_the_segments_color_coded_to_indicate_their_class_.FHS));
			description.Add(SpacingMsg.NewLine);
			description.Add(SpacingMsg.NewLine);
			description.Add(Msg.S(Str.Display_the_legend_for_details_click_the_results_window_then_the_legend_button_.Dflt));
			s_maps.AddDefaultDescription(s_name_INSTANCE, description);

			//Add visiblility rules:
			const ParameterLib.DisplayableParameter.ShowStates s_defaultVisibility_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_defaultVisibility_INSTANCE);
			// Listed in requiresVisibilityRefreshOnModified, unlike the limited-number companions,
			// so a change to this value is flagged for a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			//Setup the property-path mapping from every value in referenceNameFromPropertyName:
			foreach (var kvp_refNameFromPropPath in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp_refNameFromPropPath.Value, kvp_refNameFromPropPath.Key);
		}

		#region ICopyable
		PARCOMPANION_FHS_ShowSegmentClassification ICopyable<PARCOMPANION_FHS_ShowSegmentClassification>.getCopy()
		{
			return new PARCOMPANION_FHS_ShowSegmentClassification(this);
		}
		/// <summary>
		/// Untyped copy route; it defers to the typed getCopy, so both return a new instance from
		/// the copy constructor.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_FHS_ShowSegmentClassification>)this).getCopy();
		}
		#endregion
	}
}

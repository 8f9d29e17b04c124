/*
 * Describes a limited numeric value, the color radius, as a root property. Its own root text and
 * visibility are set first, then LimitedNumber_Companion's static maps are merged in. All
 * instances share the result through _Maps. Unlike the enum companions, it registers no described
 * type and adds no enum defaults.
 */
using Misc.Reflection;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using RemoteClassLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
	/// <summary>
	/// Subclasses LimitedNumber_Companion so the shared limit entries come from the base maps, not
	/// from repeated lines here.
	/// </summary>
	public class PARCOMPANION_ColorDistance_ColorRadius : LimitedNumber_Companion
	, Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_ColorRadius>
	{
		const string s_name_INSTANCE = "";

		#region Me._Maps

		protected readonly static CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps 
		{
			get { return s_maps; }
		}

		#endregion

		#region constructor

		public PARCOMPANION_ColorDistance_ColorRadius(PropertyItem prop, bool isRoot) : base(prop, isRoot) {}

		#endregion

		#region copy constructor

		public PARCOMPANION_ColorDistance_ColorRadius(PARCOMPANION_ColorDistance_ColorRadius src) : base(src) {}

		#endregion

		#region copy methods

		PARCOMPANION_ColorDistance_ColorRadius Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_ColorRadius>.getCopy() {return new PARCOMPANION_ColorDistance_ColorRadius(this);}
		object Misc.Copying.ICopyable.getCopy_() {return ((Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_ColorRadius>)this).getCopy();}
		#endregion

		#region default (parameterless) constructor - used by ParameterCollection._Create...

		public PARCOMPANION_ColorDistance_ColorRadius() : base() {}

		#endregion

		static PARCOMPANION_ColorDistance_ColorRadius()
		{
			s_maps = new CompanionBase.Maps();

			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
			// The display name and description use the ColorDistance variants of their text
			// entries.
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Inclusion_Distance.ColorDistance);
//@addDefaultDescriptionEN s_name_INSTANCE The_largest_distance_from_the_selected_color_for_which_pixels_will_be_mapped_to_gray_scale_all_pixels_.with_colors_outside_of_this_distance_will_be_black_.ColorDistance
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_largest_distance_from_the_selected_color_for_which_pixels_will_be_mapped_to_gray_scale_all_pixels_.with_colors_outside_of_this_distance_will_be_black_.ColorDistance);

			const ParameterLib.DisplayableParameter.ShowStates s_showVisibilityRule_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			// The root gets a show rule here but, unlike several other companions, is not listed
			// for a refresh on modification.
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_showVisibilityRule_INSTANCE);

			// Merging happens after the root entries and before the reverse loop, so the reverse
			// map also covers whatever reference names the merge brings in.
			s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

			// Reverses every reference-name entry present at this point, own and merged alike.
			foreach (var kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}
	}
}

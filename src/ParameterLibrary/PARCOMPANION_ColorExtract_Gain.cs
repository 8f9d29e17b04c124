/*
 * Describes the companion for a color-extraction gain parameter and builds its display metadata
 * once. The static constructor fills one shared Maps object that every instance returns through
 * _Maps. It maps the empty property name to the reference name "INSTANCE" and sets the default
 * display name, description and visibility. It then merges the LimitedNumber_Companion maps and
 * builds the reverse name lookup.
 */
namespace ParameterLibrary
{
	using System.Runtime.CompilerServices;
	using global::InspectionManagerLib.Limits;
	using global::Misc.Copying;
	using global::Misc.PropertyDescriptionCompanion;
	using global::Misc.Reflection;
	using global::ParameterLib;
	using global::Selmerix.Localization;

	public class PARCOMPANION_ColorExtract_Gain : LimitedNumber_Companion, ICopyable<PARCOMPANION_ColorExtract_Gain>, ICopyable
	{
		private const string s_name_INSTANCE = "";

		/// <summary>
		/// Shared by every instance, and filled only by the static constructor.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;

		protected override CompanionBase.Maps _Maps => s_maps;

		public PARCOMPANION_ColorExtract_Gain(PropertyItem prop, bool isRoot) : base(prop, isRoot)
		{
		}

		public PARCOMPANION_ColorExtract_Gain(PARCOMPANION_ColorExtract_Gain src) : base(src)
		{
		}

		public PARCOMPANION_ColorExtract_Gain()
		{
		}

		static PARCOMPANION_ColorExtract_Gain()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
			Msg.F(Str.Gain.ColorEnhancment);
			s_maps.AddDefaultDisplayName("", Str.Gain.Camera);
			s_maps.AddDefaultDescription("", Str.Increasing_the_gain_pushes_the_graylevels_of_the_extracted_pixels_further_to_white_This_may_be_useful_.when_extracting_darker_colors_.ColorExtraction);
			DisplayableParameter.ShowStates value = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add("", value);
			// Base entries are merged after this class's own defaults are added.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
			// The reverse map is built last, so it covers every entry in
			// referenceNameFromPropertyName at that point, including any that AddFromBase added.
			foreach (System.Collections.Generic.KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
			}
		}

		PARCOMPANION_ColorExtract_Gain ICopyable<PARCOMPANION_ColorExtract_Gain>.getCopy()
		{
			return new PARCOMPANION_ColorExtract_Gain(this);
		}

		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_ColorExtract_Gain>)this).getCopy();
		}
	}
}

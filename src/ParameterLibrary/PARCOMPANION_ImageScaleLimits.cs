/*
 * Names and describes the image-scale limits, a tolerance interval with a nominal value, shown by
 * default only as an initial-setup parameter. The static constructor adds the INSTANCE entry,
 * merges the ToleranceIntervalWithNominal2_Companion table and hides the nominal member. It then
 * builds the reverse reference-name lookup. Instances read the table through _Maps and copy
 * themselves through ICopyable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Selmerix.Localization;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Drawing;
using ParameterLibrary;

using D = System.Diagnostics.Debug;
using Selmerix.Localization;
using Misc.Reflection;
using Misc.Math;



namespace ParameterLibrary
{
	public class PARCOMPANION_ImageScaleLimits : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_ImageScaleLimits>
	{
		private const string s_name_INSTANCE = "";

		protected static readonly Maps s_maps;

		static PARCOMPANION_ImageScaleLimits()
		{
			s_maps = new Maps();

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE,				"INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE,           Str.Image_Scale_Limits.Dflt);

			s_maps.AddDefaultDescription(s_name_INSTANCE,           Str.Lets_you_restrict_how_much_the_size_of_the_inspected_image_is_allowed_to_be_adjusted_to_match_the_template_.image_A_value_less_greater_than_1_means_the_image_needed_to_be_reduced_enlarged_to_match_the_template_.A_value_of_1_indicates_the_sizes_match_exactly_.Dflt);

			// InitialSetupParameter here, unlike the horizontal and vertical limits, which use
			// ShowParameter.
			ParameterLib.DisplayableParameter.ShowStates startHidden = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, startHidden);
	
			
			// Accessing the base s_maps runs the base static constructor first, so the merge
			// copies a complete table.
			s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

			
			// s_name_Nominal is inherited from the base companion; hiding it after the merge
			// leaves only the interval bounds visible.
			s_maps.neverShow.Add(s_name_Nominal);


			// Kept last so the reverse lookup includes reference names brought in by the merge.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}


		public PARCOMPANION_ImageScaleLimits(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}

		public PARCOMPANION_ImageScaleLimits(PARCOMPANION_ImageScaleLimits src)
			: base(src)
		{
		}


		public PARCOMPANION_ImageScaleLimits()
		{

		}

		protected override Maps _Maps
		{
			get { return s_maps; }
		}


		/// <summary>
		/// Copies through the copy constructor; getCopy_ forwards here.
		/// </summary>
		PARCOMPANION_ImageScaleLimits ICopyable<PARCOMPANION_ImageScaleLimits>.getCopy()
		{
			return new PARCOMPANION_ImageScaleLimits(this);
		}



		System.Object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_ImageScaleLimits>)this).getCopy();
		}
	}
}

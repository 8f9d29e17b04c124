/*
 * Presents the registration (translation) strength limit as a ScalarLimitsWithRetroSpec_Companion
 * with its own display name and description. It inherits the retro-mode behaviour: which of _Min
 * and _Max is the warning limit, and the swap of their labels in reversed modes. DescribesType
 * stays ScalarLimits2.WithRetroSpec because the base seals it, and no registration is done here.
 * The static constructor adds the INSTANCE entry, merges the base table and builds the reverse
 * lookup.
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
    /// <summary>
    /// Translation Signal To Noise Ratio Companion
    /// </summary>
    public class PARCOMPANION_TranslationStoN : InspectionManagerLib.Limits.ScalarLimitsWithRetroSpec_Companion, ICopyable<PARCOMPANION_TranslationStoN>
    {
		private const string s_name_INSTANCE = "";

		protected static readonly Maps s_maps;

        static PARCOMPANION_TranslationStoN()
        {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE,				"INSTANCE");
            

            // Added before the merge, so this display name sits alongside the base table's own
            // INSTANCE entry.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Registration_Strength.TemplateRegistration);

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specify_the_minimum_strength_quality_or_signal_minus_to_minus_noise_ratio_that_you_require_for_the_calculated_.relative_translation_shift_between_inspected_and_template_image_.Dflt);

            ParameterLib.DisplayableParameter.ShowStates show = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);


            // The base static constructor runs before its s_maps is read, so the merge copies a
            // finished table.
            s_maps.AddFromBase(InspectionManagerLib.Limits.ScalarLimitsWithRetroSpec_Companion.s_maps);

			// Kept last so reference names from the merged base, such as those for _Min and _Max,
			// get reverse entries.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}

        }


		public PARCOMPANION_TranslationStoN(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}

		public PARCOMPANION_TranslationStoN(PARCOMPANION_TranslationStoN src)
			: base(src)
		{

		}


		public PARCOMPANION_TranslationStoN()
		{

		}


		protected override Maps _Maps
		{
			get { return s_maps; }
		}


		/// <summary>
		/// Copies through the copy constructor, which passes on to the base copy constructor;
		/// getCopy_ forwards here.
		/// </summary>
		PARCOMPANION_TranslationStoN ICopyable<PARCOMPANION_TranslationStoN>.getCopy()
		{
			return new PARCOMPANION_TranslationStoN(this);
		}



		System.Object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_TranslationStoN>)this).getCopy();
		}
        
    }
}

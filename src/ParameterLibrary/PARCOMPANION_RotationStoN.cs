/*
 * Presents the rotation-strength limit as a ScalarLimitsWithRetroSpec_Companion with its own
 * display name and description. It inherits IsReversed, the swap of the warning limit and the swap
 * of the _Min and _Max labels. DescribesType is sealed in the base, so it still reports
 * ScalarLimits2.WithRetroSpec, and this class registers no type of its own. The static constructor
 * adds the INSTANCE entry, merges the base table and builds the reverse lookup.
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
    /// Rotation Signal To Noise Ratio Companion
    /// </summary>
    public class PARCOMPANION_RotationStoN : InspectionManagerLib.Limits.ScalarLimitsWithRetroSpec_Companion, ICopyable<PARCOMPANION_RotationStoN>
    {
		private const string s_name_INSTANCE = "";

		protected static readonly Maps s_maps;

        static PARCOMPANION_RotationStoN()
        {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE,				"INSTANCE");
            

            // Added before the merge, so this display name sits alongside the base table's own
            // INSTANCE entry.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Orientation_Strength.TemplateRegistration);

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specify_the_minimum_strength_quality_or_signal_minus_to_minus_noise_ratio_that_you_require_for_the_calculated_.relative_rotation_orientation_between_inspected_and_template_image_.Dflt);

            ParameterLib.DisplayableParameter.ShowStates show = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);


            // Reading the base s_maps runs the base static constructor first, so its names,
            // descriptions and visibility rules are complete when merged.
            s_maps.AddFromBase(InspectionManagerLib.Limits.ScalarLimitsWithRetroSpec_Companion.s_maps);

			// Built last so merged reference names such as "Tolerance-Low-Value" are reversed too.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}

        }


		public PARCOMPANION_RotationStoN(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}

		public PARCOMPANION_RotationStoN(PARCOMPANION_RotationStoN src)
			: base(src)
		{

		}


		public PARCOMPANION_RotationStoN()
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
		PARCOMPANION_RotationStoN ICopyable<PARCOMPANION_RotationStoN>.getCopy()
		{
			return new PARCOMPANION_RotationStoN(this);
		}



		System.Object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_RotationStoN>)this).getCopy();
		}
        
    }
}

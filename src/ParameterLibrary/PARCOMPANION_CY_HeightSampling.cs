/*
 * Holds the shared metadata for a cylindrical height-sampling companion that extends
 * LimitedNumber_Companion. That metadata covers its name maps, default display name, default
 * description and visibility rule. All of it lives in one static Maps object, which every instance
 * returns through _Maps. The static constructor fills that object once, merges in the base
 * companion's maps, and only then builds the reverse name map from whatever the forward map holds.
 * Copies are always made by the copy constructor, reached from both the typed and untyped getCopy
 * methods.
 */
using Selmerix.Localization;
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using System.Collections.Generic;
using Misc.Reflection;
using Misc.Copying;

namespace ParameterLibrary
{
  public class PARCOMPANION_CY_HeightSampling : LimitedNumber_Companion, ICopyable<PARCOMPANION_CY_HeightSampling>, ICopyable
  {
    private const string s_name_INSTANCE = "";
    protected static readonly CompanionBase.Maps s_maps;

    /// <summary>
    /// Returns the static object rather than a per-instance one, so every instance sees the same
    /// maps, filled once by the static constructor.
    /// </summary>
    protected override CompanionBase.Maps _Maps
    {
      get
      {
        return PARCOMPANION_CY_HeightSampling.s_maps;
      }
    }

    public PARCOMPANION_CY_HeightSampling(PropertyItem prop, bool isRoot)
      : base(prop, isRoot)
    {
    }

    public PARCOMPANION_CY_HeightSampling(PARCOMPANION_CY_HeightSampling src) : base(src)
    {
    }

    public PARCOMPANION_CY_HeightSampling()
    {
    }

    static PARCOMPANION_CY_HeightSampling()
    {
      PARCOMPANION_CY_HeightSampling.s_maps = new CompanionBase.Maps();
      // The property-to-reference entry and the display, description and visibility entries below
      // all use the same key, so they describe one entry.
      PARCOMPANION_CY_HeightSampling.s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
      PARCOMPANION_CY_HeightSampling.s_maps.AddDefaultDisplayName("", Selmerix.Localization.Str.Height_Sampling.Cylindrical);
      PARCOMPANION_CY_HeightSampling.s_maps.AddDefaultDescription("", Selmerix.Localization.Str.The_frequency_of_sampling_along_the_Height_direction_a_value_of_1_0_samples_a_line_along_the_Width_direction_.for_every_pixel_along_the_Height_direction_a_value_of_0_5_samples_a_line_every_second_pixel_etc_.Dflt);
      
      ParameterLib.DisplayableParameter.ShowStates showStates = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;
      PARCOMPANION_CY_HeightSampling.s_maps.defaultVisibilityRuleFromName.Add("", showStates);
      
      // The base maps must be merged before the loop below, or the reverse map would miss anything
      // AddFromBase places in the forward map.
      PARCOMPANION_CY_HeightSampling.s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
      // Each pair is swapped, so every reference name points back to the property name it came
      // from.
      foreach (KeyValuePair<string, string> keyValuePair in PARCOMPANION_CY_HeightSampling.s_maps.referenceNameFromPropertyName)
      {
          PARCOMPANION_CY_HeightSampling.s_maps.propertyNameFromReferenceName.Add(keyValuePair.Value, keyValuePair.Key);
      }
    }

    /// <summary>
    /// Goes through the copy constructor, so copying is handled by base(src).
    /// </summary>
    PARCOMPANION_CY_HeightSampling ICopyable<PARCOMPANION_CY_HeightSampling>.getCopy()
    {
      return new PARCOMPANION_CY_HeightSampling(this);
    }

    /// <summary>
    /// Forwards to the typed getCopy, so both copy paths return the same kind of new instance.
    /// </summary>
    object ICopyable.getCopy_()
    {
      return ((ICopyable<PARCOMPANION_CY_HeightSampling>) this).getCopy();
    }
  }
}

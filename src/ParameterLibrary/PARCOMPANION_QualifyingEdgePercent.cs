/*
 * Describes the qualifying edge percent limits for the parameter property system, extending
 * ScalarLimitsWithRetroSpec_Companion. Its static constructor adds the instance property's
 * reference name, display name, description and visibility. It then merges the base companion's
 * map entries and only after that builds the reverse lookup from reference names to property
 * names. This class registers no described type itself.
 */
using Misc.Copying;
using Misc.Exceptions;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;

using InspectionManagerLib.Limits;

using ParameterLib;
using Selmerix.Localization;


namespace ParameterLibrary
{
  public class PARCOMPANION_QualifyingEdgePercent :
    ScalarLimitsWithRetroSpec_Companion,
    ICopyable<PARCOMPANION_QualifyingEdgePercent>
  {
    private new const string s_name_INSTANCE = "";

    protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
    protected override CompanionBase.Maps _Maps
    {
      get { return s_maps; }
    }

    public PARCOMPANION_QualifyingEdgePercent(
      PropertyItem prop,
      bool isRoot)
      : base(prop, isRoot)
    {
    }

    public PARCOMPANION_QualifyingEdgePercent(
      PARCOMPANION_QualifyingEdgePercent src)
      : base(src)
    {
    }

    public PARCOMPANION_QualifyingEdgePercent()
    {
    }

    static PARCOMPANION_QualifyingEdgePercent()
    {
      s_maps.referenceNameFromPropertyName.Add(CompanionBase.PropertyNameOfInstance, "INSTANCE");
      s_maps.AddDefaultDisplayName(CompanionBase.PropertyNameOfInstance, Str.Qualifying_Percent_Limits.Dflt);
      s_maps.AddDefaultDescription(CompanionBase.PropertyNameOfInstance, Str.Specifies_what_percentage_of_edges_needs_to_qualify_.Dflt);
      s_maps.defaultVisibilityRuleFromName.Add(CompanionBase.PropertyNameOfInstance, DisplayableParameter.ShowStates.ShowParameter);

      //From ScalarLimitsWithRetroSpec_Companion
      s_maps.AddFromBase(ScalarLimitsWithRetroSpec_Companion.s_maps);

      // Built after AddFromBase, so the reverse lookup also covers whatever reference names the
      // merge added.
      foreach (var pair in s_maps.referenceNameFromPropertyName)
        s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
    }

    /// <summary>
    /// Copies through the copy constructor; getCopy_ forwards here for untyped callers.
    /// </summary>
    PARCOMPANION_QualifyingEdgePercent ICopyable<PARCOMPANION_QualifyingEdgePercent>.getCopy()
    {
      return new PARCOMPANION_QualifyingEdgePercent(this);
    }

    object ICopyable.getCopy_()
    {
      return ((ICopyable<PARCOMPANION_QualifyingEdgePercent>)this).getCopy();
    }
  }
}

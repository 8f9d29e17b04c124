/*
 * Describes the E_CI_DTYPE enum for the parameter property system. Its static constructor runs
 * once and registers this class with CompanionBase.Provider as the companion for that enum. It
 * then fills a static map table with the instance property's reference name, display name,
 * description, default visibility, visibility-refresh flag and enum defaults. All instances share
 * that table through _Maps, and copies are made with the copy constructor.
 */
using System;

using Misc.Copying;
using Misc.Exceptions;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;

using ParameterLib;
using Selmerix.Localization;

using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;


namespace ParameterLibrary
{
  public class PARCOMPANION_CI_DefectType : 
    ParameterCompanionBase,
    ICopyable<PARCOMPANION_CI_DefectType>
  {
    private new const string s_name_INSTANCE = "";

    /// <summary>
    /// One table per class, shared by all instances and returned by the _Maps override.
    /// </summary>
    protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
    protected override CompanionBase.Maps _Maps
    {
      get { return s_maps; }
    }

    #region DescribesType

    private static readonly Type s_describesType = typeof(E_CI_DTYPE);

    public override Type DescribesType
    {
      get { return s_describesType; }
    }

    #endregion DescribesType

    #region Constructors

    public PARCOMPANION_CI_DefectType(
      PropertyItem prop,
      bool isRoot)
      : base(prop, isRoot)
    {
    }

    public PARCOMPANION_CI_DefectType(
      PARCOMPANION_CI_DefectType src)
      : base(src)
    {
    }

    public PARCOMPANION_CI_DefectType()
    {
    }

    static PARCOMPANION_CI_DefectType()
    {
      //Register type
      CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_CI_DefectType));

      //Add map entries
      s_maps.referenceNameFromPropertyName.Add(CompanionBase.PropertyNameOfInstance, "INSTANCE");
      s_maps.AddDefaultDisplayName(CompanionBase.PropertyNameOfInstance, Str.Defect_Type.Dflt);
      s_maps.AddDefaultDescription(CompanionBase.PropertyNameOfInstance, Str.Select_the_type_of_defect_to_detect_.Dflt);
      s_maps.defaultVisibilityRuleFromName.Add(CompanionBase.PropertyNameOfInstance, DisplayableParameter.ShowStates.ShowParameter);
      s_maps.requiresVisibilityRefreshOnModified.Add(CompanionBase.PropertyNameOfInstance);
      s_maps.AddEnumDefaults(CompanionBase.PropertyNameOfInstance, typeof(E_CI_DTYPE));

      //Create inverse list for fast lookups from reference name to property name
      //
      foreach (var pair in s_maps.referenceNameFromPropertyName)
        s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
    }


    /// <summary>
    /// Copies through the copy constructor; the untyped getCopy_ below forwards here, so both paths
    /// give the same kind of copy.
    /// </summary>
    PARCOMPANION_CI_DefectType ICopyable<PARCOMPANION_CI_DefectType>.getCopy()
    {
      return new PARCOMPANION_CI_DefectType(this);
    }

    object ICopyable.getCopy_()
    {
      return ((ICopyable<PARCOMPANION_CI_DefectType>)this).getCopy();
    }
    #endregion Constructors
  }
}

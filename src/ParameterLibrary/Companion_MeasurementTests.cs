/*
 * Builds the description maps that decide how measurement-test parameters are named, described and
 * shown in a parameter view. Each companion fills a Maps object keyed by property name with
 * reference names, default display names, descriptions and visibility rules. It then merges maps
 * from shared helper companions and finally inverts the reference-name map.
 * Companion_MeasurementTestCommon holds the Enabled switch and is built once per described type.
 * The range and average companions each create one and merge its maps through _BaseMaps. The other
 * companions keep static maps that are filled once in a static constructor.
 */
using InspectionManagerLib;
using InspectionManagerLib.Algorithms;
using InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Selmerix.Localization;
using System;
using System.Reflection;

namespace ParameterLibrary
{
  /// <summary>
  /// Its maps are per instance rather than static, so each owner gets maps bound to its own
  /// described type. Both the range and the average companion construct one and copy its maps into
  /// their own.
  /// </summary>
  class Companion_MeasurementTestCommon : ParameterCompanionBase
  {
    #region Prologue

    #region Constants

    const string s_name_INSTANCE = "";

    public const string s_name_Enabled = "_Enabled";

    #endregion

    #region Prop Info Members

    readonly PropertyInfo m_propEnabled;

    public PropertyInfo _PropEnabled
    {
      get
      {
        return m_propEnabled;
      }
    }

    #endregion

    #region Data

    public readonly string _Name_Enabled = s_name_Enabled;

    readonly Type m_describesType;

    #endregion 

    #endregion

    #region Maps

    /// <summary>
    /// This instance owns the map. Other companions read it through _BaseMaps, and the base class
    /// reads it through _Maps.
    /// </summary>
    readonly Maps m_maps = new Maps();

    public Maps _BaseMaps
    {
      get
      {
        return _Maps;
      }
    }

    protected override Maps _Maps
    {
      get
      {
        return m_maps;
      }
    }

    #endregion

    public override Type DescribesType
    {
      get
      {
        return m_describesType;
      }
    }

    #region Constructor

    /// <summary>
    /// The order of steps matters. Names, display names, descriptions and visibility are registered
    /// first, the property info is resolved next, and the reverse map is built last from the
    /// finished forward map.
    /// </summary>
    public Companion_MeasurementTestCommon(Type describesType)
    {
      m_describesType = describesType;

      m_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
      m_maps.referenceNameFromPropertyName.Add(s_name_Enabled, "Enabled");

      m_maps.AddDefaultDisplayName(s_name_INSTANCE, "");
      m_maps.AddDefaultDisplayName(s_name_Enabled, Selmerix.Localization.Str.Enabled.Dflt);

      m_maps.AddDefaultDescription(s_name_INSTANCE, "");
      m_maps.AddDefaultDescription(s_name_Enabled, "");

      m_maps.sortingKeyFromName.Add(s_name_Enabled, 500);

      var onVis = DisplayableParameter.ShowStates.ShowParameter;

      m_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, onVis);
      m_maps.defaultVisibilityRuleFromName.Add(s_name_Enabled, onVis);

      m_maps.isEnableParentProperty.Add(s_name_Enabled);

      var prop = new TypeAndMaps(DescribesType, m_maps);

      // This resolves _Enabled on the described type into m_propEnabled. It has to stay in the
      // constructor, because a readonly field can be passed by ref only there.
      MakePropInfo(prop, s_name_Enabled, ref m_propEnabled);

      // This ties the visibility of the described object's other properties to the value of
      // _Enabled. An override such as PARCOMPANION_Measurement.CanShowByNormalRules reads entries
      // like this and hides those siblings when the named boolean is false or null.
      m_maps.hidesSiblingsPropertyByParentName.Add(s_name_INSTANCE, s_name_Enabled);

      // Sibling visibility depends on Enabled, so changing Enabled must trigger a visibility
      // refresh. Without it, hidden or shown siblings would keep a stale state.
      m_maps.requiresVisibilityRefreshOnModified.Add(s_name_Enabled);


      // This builds the inverse lookup from reference name to property name. Two properties that
      // share one reference name would collide here, so reference names must stay unique within a
      // map.
      foreach(var kvp in m_maps.referenceNameFromPropertyName)
      {
        m_maps.propertyNameFromReferenceName.Add(kvp.Value,kvp.Key);
      }
    }

    #endregion

  }
  //============================================================================================================
  class Companion_MeasurementTestRange : ParameterCompanionBase
  {
    #region Prologue

    #region Constants

    const string s_name_INSTANCE = "";

    const string s_name_PlottingRange = "_PlottingRange";
    #endregion

    #region Prop Info Members

    static readonly PropertyInfo s_propPlottingRange;

    #endregion

    /// <summary>
    /// One map is shared by all instances and is filled once in the static constructor.
    /// </summary>
    protected static readonly Maps s_maps = new Maps();
    #region Maps

    protected override Maps _Maps
    {
      get
      {
        return s_maps;
      }
    }

    #endregion

    /// <summary>
    /// This field is declared above the helper companion fields so that its initializer runs first.
    /// Static field initializers run in textual order, and both helper companions read this value
    /// when they are created.
    /// </summary>
    private static readonly Type s_describesType = typeof(MeasurementTest_Range);
    #endregion
    #region Constructor


    /// <summary>
    /// All static field initializers, including the helper companions declared further down, have
    /// run before this body. Their maps are therefore ready to merge here.
    /// </summary>
    static Companion_MeasurementTestRange()
    {
      s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
      s_maps.referenceNameFromPropertyName.Add(s_name_PlottingRange, "SPC Statistics");

      s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Range.Measurement);
      s_maps.AddDefaultDisplayName(s_name_PlottingRange, Str.Record_SPC_Statistics.Dflt);

      s_maps.AddDefaultDescription(s_name_INSTANCE, "");


      // The SPC description is a composed message: a lead sentence, a blank line, then a sentence
      // that takes the SPC graphs label as its argument.
      RecursiveMsgList desc = new RecursiveMsgList
        (
        Msg.S(Str.Records_statistics_of_this_value_for_SPC_Graphing_.Dflt),
        SpacingMsg.NewLine,
        SpacingMsg.NewLine,
        Msg.S(Str.The_statistics_can_be_displayed_using_the_R0_button_in_the_Single_Sensor_View_.Dflt
                        , Msg.S(Str.SPC_Graphs.Dflt)
                        )
        );


      s_maps.AddDefaultDescription(s_name_PlottingRange, desc);

      var onVis = DisplayableParameter.ShowStates.ShowParameter;

      s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, onVis);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_PlottingRange, onVis);


      var prop = new TypeAndMaps(s_describesType, s_maps);
      MakePropInfo(prop, s_name_PlottingRange, ref s_propPlottingRange);


      // The shared Enabled entries and the IRetroSpecProvider entries are merged after this type's
      // own entries and before the inverse map is built. Any reference names the merges contribute
      // therefore reach the inverse map too.
      s_maps.AddFromBase(s_companion_common._BaseMaps);
      s_maps.AddFromBase(s_companion_IRetroSpecProvider._BaseMaps);

      foreach (var kvp in s_maps.referenceNameFromPropertyName)
      {
        s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
      }
    }

    #endregion
    /// <summary>
    /// This is a per-type instance of the common companion. It is created with
    /// MeasurementTest_Range, so its Enabled property info is resolved against that type.
    /// </summary>
    static private readonly Companion_MeasurementTestCommon s_companion_common = new Companion_MeasurementTestCommon(s_describesType);


    private static readonly Companion_IRetroSpecProvider s_companion_IRetroSpecProvider = new Companion_IRetroSpecProvider(s_describesType);


    public override Type DescribesType
    {
      get
      {
        return s_describesType;
      }
    }
  }
  //============================================================================================================
  class Companion_MeasurementTestAverage : ToleranceIntervalWithNominal2_Companion
  {
    #region Prologue

    #region Constants

    const string s_name_INSTANCE = "";

    const string s_name_MinMaxAvg = "_MinMaxAvg";

    const string s_name_PlottingAvg = "_PlottingAvg";

    #endregion

    #region Prop Info Members

    static readonly PropertyInfo s_propMinMaxAvg;

    static readonly PropertyInfo s_propPlottingAvg;

    #endregion

    protected static readonly Maps s_maps = new Maps();
    #region Maps

    protected override Maps _Maps
    {
      get
      {
        return s_maps;
      }
    }

    #endregion

    /// <summary>
    /// This field must stay above s_companion_common, whose initializer passes it on.
    /// </summary>
    private static readonly Type s_describesType = typeof(MeasurementTest_Average);
    #endregion
    #region Constructor


    /// <summary>
    /// Unlike the range companion, this one also registers a child companion for Min/Max and merges
    /// maps from its tolerance-interval base class.
    /// </summary>
    static Companion_MeasurementTestAverage()
    {
      s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
      s_maps.referenceNameFromPropertyName.Add(s_name_MinMaxAvg, "Min/Max");
      s_maps.referenceNameFromPropertyName.Add(s_name_PlottingAvg, "Plotting Avg.");


      s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Limits.Inspection);
      s_maps.AddDefaultDisplayName(s_name_MinMaxAvg, Str.Min_Max.Statistics);
      s_maps.AddDefaultDisplayName(s_name_PlottingAvg, Str.Record_SPC_Statistics.Dflt);


      s_maps.AddDefaultDescription(s_name_INSTANCE, "");
      s_maps.AddDefaultDescription(s_name_MinMaxAvg, Str.Min_Max_over_the_averages_on_all_regions.Dflt);

      RecursiveMsgList desc = new RecursiveMsgList
        (
        Msg.S(Str.Records_statistics_of_this_value_for_SPC_Graphing_.Dflt),
        SpacingMsg.NewLine,
        SpacingMsg.NewLine,
        Msg.S(Str.The_statistics_can_be_displayed_using_the_R0_button_in_the_Single_Sensor_View_.Dflt
                        , Msg.S(Str.SPC_Graphs.Dflt)
                        )
        );


      s_maps.AddDefaultDescription(s_name_PlottingAvg, desc);


      var onVis = DisplayableParameter.ShowStates.ShowParameter;
      // This value is used only to hide the inherited nominal entry after the merges.
      var offVis = DisplayableParameter.ShowStates.HideParameter;

      s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, onVis);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_MinMaxAvg, onVis);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_PlottingAvg, onVis);
      
      var prop = new TypeAndMaps(s_describesType, s_maps);
      MakePropInfo(prop, s_name_MinMaxAvg, ref s_propMinMaxAvg);
      MakePropInfo(prop, s_name_PlottingAvg, ref s_propPlottingAvg);

      // The Min/Max child is registered by name before its maps are merged with AddFromChild under
      // the same name.
      s_maps.childCompanionByName.Add(s_name_MinMaxAvg, s_companion_MinMaxAvg);

      s_maps.AddFromBase(s_companion_common._BaseMaps);
      // s_name_Nominal, which is overridden below, is not declared in this class, so it comes from
      // this base.
      s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);
      // The nominal visibility override follows all merges, so no merged rule can restore it. It
      // uses indexer assignment rather than Add, so it works whether or not a merge already set
      // the key.
      s_maps.AddFromChild(s_name_MinMaxAvg, s_companion_MinMaxAvg);

      // Don't like the default nominal.
      s_maps.defaultVisibilityRuleFromName[s_name_Nominal] = offVis;


      foreach(var kvp in s_maps.referenceNameFromPropertyName)
      {
        s_maps.propertyNameFromReferenceName.Add(kvp.Value,kvp.Key);
      }
    }

    #endregion

    static private readonly Companion_MeasurementTestCommon s_companion_common = new Companion_MeasurementTestCommon(s_describesType);


    /// <summary>
    /// A single Min/Max companion is shared by the whole type and registered as the child for
    /// _MinMaxAvg.
    /// </summary>
    private static readonly Companion_MeasurementTestMinMax s_companion_MinMaxAvg = new Companion_MeasurementTestMinMax();


    public override Type DescribesType
    {
      get
      {
        return s_describesType;
      }
    }
  }

  //============================================================================================================
  class Companion_MeasurementSampleCount : LimitedNumber_Companion
  {
    #region Prologue

    #region Constants

    const string s_name_INSTANCE = "";

    #endregion

    protected static readonly Maps s_maps = new Maps();
    #region Maps

    protected override Maps _Maps
    {
      get
      {
        return s_maps;
      }
    }

    #endregion

    /// <summary>
    /// This field is assigned in the static constructor rather than by an initializer; no helper
    /// companion in this class reads it during field initialization.
    /// </summary>
    private static readonly Type s_describesType;
    #endregion
    #region Constructor


    /// <summary>
    /// Only the INSTANCE entries are set here. Everything else comes from the merge with the
    /// limited-number base class maps.
    /// </summary>
    static Companion_MeasurementSampleCount()
    {
      s_describesType = typeof(MeasurementSampleCount);


      s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

      var onVis = DisplayableParameter.ShowStates.ShowParameter;

      s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, onVis);

      var prop = new TypeAndMaps(s_describesType, s_maps);

      s_maps.AddFromBase(LimitedNumber_Companion.s_maps);


      foreach(var kvp in s_maps.referenceNameFromPropertyName)
      {
        s_maps.propertyNameFromReferenceName.Add(kvp.Value,kvp.Key);
      }
    }

    #endregion



    public override Type DescribesType
    {
      get
      {
        return s_describesType;
      }
    }
  }

  class Companion_MeasurementGapAllowance : ParameterCompanionBase
  {
    #region Prologue

    #region Constants

    const string s_name_INSTANCE = "";

    #endregion

    protected static readonly Maps s_maps = new Maps();
    #region Maps

    protected override Maps _Maps
    {
      get
      {
        return s_maps;
      }
    }

    #endregion

    /// <summary>
    /// This field must stay above s_companion_IRetroSpecProvider, whose initializer passes it on.
    /// </summary>
    private static readonly Type s_describesType = typeof(MeasurementGapAllowance);
    #endregion
    #region Constructor


    static Companion_MeasurementGapAllowance()
    {
      s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
      s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Allowed_Gap_Size.Dflt);
      s_maps.AddDefaultDescription(s_name_INSTANCE, "");

      var onVis = DisplayableParameter.ShowStates.ShowParameter;

      s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, onVis);

      var prop = new TypeAndMaps(s_describesType, s_maps);

      // The IRetroSpecProvider companion's entries are merged before the inverse map is built, so
      // their reference names are inverted too.
      s_maps.AddFromBase(s_companion_IRetroSpecProvider._BaseMaps);


      foreach(var kvp in s_maps.referenceNameFromPropertyName)
      {
        s_maps.propertyNameFromReferenceName.Add(kvp.Value,kvp.Key);
      }
    }

    #endregion




    private static readonly Companion_IRetroSpecProvider s_companion_IRetroSpecProvider = new Companion_IRetroSpecProvider(s_describesType);


    public override Type DescribesType
    {
      get
      {
        return s_describesType;
      }
    }
  }

}

/*
 * Describes the measurement dimension set for the parameter view. A static constructor registers
 * this companion as the describer of MeasurementDimensionSet. It fills one shared Maps object for
 * the inner diameter, outer diameter, width, sample count and gap allowance. Each of these
 * properties has its own child companion whose maps are merged in, and the three dimensions are
 * also marked as view roots. At runtime CanShowByNormalRules adds a sibling-hiding check driven by
 * a boolean property before deferring to the base rules, and GetPropertyDisplayName lets a found
 * parent companion supply the name.
 */
using PropertyDescriptionCompanion;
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
  public class PARCOMPANION_Measurement
    : ParameterCompanionBase
    , ICopyable<PARCOMPANION_Measurement>
  {
    #region Prologue

    #region Constants

    /// <summary>
    /// This key stands for the described object itself. GetPropertyDisplayName compares a parent's
    /// child path against it to decide whether to defer to the parent.
    /// </summary>
    const string s_name_INSTANCE = "";

    public const string s_name_InnerDiameter = "_InnerDiameter";

    public const string s_name_OuterDiameter = "_OuterDiameter";

    public const string s_name_Width = "_Width";

    public const string s_name_SampleCount = "_SampleCount";

    public const string s_name_GapAllowance = "_GapAllowance";

    #endregion

    #region Maps

    /// <summary>
    /// One map is shared by all instances, filled once by the static constructor and returned by
    /// _Maps.
    /// </summary>
    private static readonly Maps s_maps = new Maps();

    #region Prop Info Members

    static readonly PropertyInfo s_propInner;

    static readonly PropertyInfo s_propOuter;

    static readonly PropertyInfo s_propWidth;

    static readonly PropertyInfo s_propSampleCount;

    static readonly PropertyInfo s_propGapAllowance;

    #endregion

    protected override Maps _Maps
    {
      get
      {
        return s_maps;
      }
    }

    #endregion

    #region Constructors

    public PARCOMPANION_Measurement(Misc.Reflection.PropertyItem prop, bool isRoot)
      : base(prop, isRoot)
    {
    }

    /// <summary>
    /// getCopy uses this copy constructor; the base constructor carries the state over.
    /// </summary>
    public PARCOMPANION_Measurement(Misc.PropertyDescriptionCompanion.CompanionBase src)
      : base(src)
    {
    }

    public PARCOMPANION_Measurement()
    {
    }

    /// <summary>
    /// This runs before the class is first used and after all static field initializers. The child
    /// companions and s_describesType are therefore already set, even though they are declared
    /// further down.
    /// </summary>
    static PARCOMPANION_Measurement()
    {
      Provider.RegisterDescribedType(typeof(MeasurementDimensionSet), typeof(PARCOMPANION_Measurement));

      s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
      s_maps.referenceNameFromPropertyName.Add(s_name_InnerDiameter, "Inner Diameter");
      s_maps.referenceNameFromPropertyName.Add(s_name_OuterDiameter, "Outer Diameter");
      s_maps.referenceNameFromPropertyName.Add(s_name_Width, "Width");
      s_maps.referenceNameFromPropertyName.Add(s_name_SampleCount, "Sample Count");
      s_maps.referenceNameFromPropertyName.Add(s_name_GapAllowance, "Allowed Gap Size");

      s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Dimensions.Measurement);
      s_maps.AddDefaultDisplayName(s_name_InnerDiameter, Str.Inner_Diameter.Ring);
      s_maps.AddDefaultDisplayName(s_name_OuterDiameter, Str.Outer_Diameter.Ring);
      s_maps.AddDefaultDisplayName(s_name_Width, Str.Width.Ring);
      s_maps.AddDefaultDisplayName(s_name_SampleCount, Str.Sample_Count.Dflt);
      s_maps.AddDefaultDisplayName(s_name_GapAllowance, Str.Allowed_Gap_Size.Dflt);

      s_maps.AddDefaultDescription(s_name_INSTANCE, "");
      s_maps.AddDefaultDescription(s_name_InnerDiameter, "");
      s_maps.AddDefaultDescription(s_name_OuterDiameter, "");
      s_maps.AddDefaultDescription(s_name_Width, Str.The_width_outer_minus_inner_diameter_of_the_ring_.Dflt);
      s_maps.AddDefaultDescription(s_name_SampleCount, Str.The_number_of_samples_to_take_around_the_region_The_sample_points_are_used_to_determine_the_statistics_.minus_min_max_average_etc_minus_of_the_measured_dimension_.Dflt);
      // Two direction symbols are passed as arguments to the first message.
      Msg n1 =
      Msg.S(Str.Specifies_how_many_gap_segments_you_allow_A_gap_segment_is_a_sampling_segment_along_the_R0_minus_direction_.for_which_the_inspection_failed_to_find_a_boundary_along_the_R1_minus_direction_for_the_measured_dimension_.The_upper_number_is_the_total_number_of_gap_segments_For_ribbon_minus_style_regions_the_lower_number_.is_the_number_of_gap_segments_allowed_that_are_adjacent_to_the_end_of_the_ribbon_.Dflt
        , Msg.Symbol(Str.DIRECTION_S_.Dflt)
        , Msg.Symbol(Str.DIRECTION_F_.Dflt)
        );

      Msg n2 =
      Msg.S(Str.You_can_use_this_function_to_measure_linear_dimensions_of_items_that_don_t_fully_fall_into_the_region_.or_to_permit_breaks_in_the_inspected_shape_.Dflt
        );

      // Both messages are translated once here and joined with a blank line. The stored
      // description is plain text fixed at static-construction time, unlike the composed message
      // lists used by the measurement test companions.
      s_maps.AddDefaultDescription(s_name_GapAllowance, n1.ToTranslatedString() + "\n\n" + n2.ToTranslatedString());

      // Sample count and gap allowance are flagged for merging into the grandparent level of the
      // view.
      s_maps.mergeIntoGrandParent.Add(s_name_SampleCount);
      s_maps.mergeIntoGrandParent.Add(s_name_GapAllowance);

      // The set itself is hidden when none of its children is visible.
      s_maps.hideIfNoChildVisible.Add(s_name_INSTANCE);

      var onVis = DisplayableParameter.ShowStates.ShowParameter;

      s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, onVis);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_InnerDiameter, onVis);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_OuterDiameter, onVis);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_Width, onVis);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_SampleCount, onVis);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_GapAllowance, onVis);

      // Each MakePropInfo call writes a readonly static field by ref, which the language allows
      // only inside this static constructor.
      var prop = new TypeAndMaps(s_describesType, s_maps);
      MakePropInfo(prop, s_name_InnerDiameter, ref s_propInner);
      MakePropInfo(prop, s_name_OuterDiameter, ref s_propOuter);
      MakePropInfo(prop, s_name_Width, ref s_propWidth);
      MakePropInfo(prop, s_name_SampleCount, ref s_propSampleCount);
      MakePropInfo(prop, s_name_GapAllowance, ref s_propGapAllowance);

      // Child companions are registered by name first, and their maps are then merged under the
      // same names.
      s_maps.childCompanionByName.Add(s_name_InnerDiameter, s_companion_InnerDiameter);
      s_maps.childCompanionByName.Add(s_name_OuterDiameter, s_companion_OuterDiameter);
      s_maps.childCompanionByName.Add(s_name_Width, s_companion_Width);
      s_maps.childCompanionByName.Add(s_name_SampleCount, s_companion_SampleCount);
      s_maps.childCompanionByName.Add(s_name_GapAllowance, s_companion_GapAllowance);

      s_maps.AddFromChild(s_name_InnerDiameter, s_companion_InnerDiameter);
      s_maps.AddFromChild(s_name_OuterDiameter, s_companion_OuterDiameter);
      s_maps.AddFromChild(s_name_Width, s_companion_Width);
      s_maps.AddFromChild(s_name_SampleCount, s_companion_SampleCount);
      s_maps.AddFromChild(s_name_GapAllowance, s_companion_GapAllowance);

      // Only the three dimensions are marked as view roots, each with a tag and a label message;
      // sample count and gap allowance are not.
      s_maps.isPropertyAtViewRoot[s_name_InnerDiameter] = new ViewRootInfo("@Inner", Msg.F(Str.Inner.Diameter));
      s_maps.isPropertyAtViewRoot[s_name_OuterDiameter] = new ViewRootInfo("@Outer", Msg.F(Str.Outer.Diameter));
      s_maps.isPropertyAtViewRoot[s_name_Width] = new ViewRootInfo("@Width", Msg.F(Str.Width.Ring));



      // This runs last, so the inverse map covers whatever the child merges added. A reference
      // name used twice would collide here.
      foreach(var kvp in s_maps.referenceNameFromPropertyName)
      {
        s_maps.propertyNameFromReferenceName.Add(kvp.Value,kvp.Key);
      }
    }

    #endregion

    #endregion

    private static readonly Type s_describesType = typeof(MeasurementDimensionSet);

    public override Type DescribesType
    {
      get
      {
        return s_describesType;
      }
    }


    /// <summary>
    /// Example: if the path's head has an entry naming a boolean property, and the path is not that
    /// property itself, a null or false value hides the path and the base rules are never
    /// consulted. A true value, or no entry, falls through to the base rules.
    /// </summary>
    public override bool CanShowByNormalRules(Context context, String propertyNamePath)
    {
      #region Hiding Siblings upon Parent's Value

      var head = PathHead(propertyNamePath);

      if (_Maps.hidesSiblingsPropertyByParentName.ContainsKey(head))
      {
        var parentName = _Maps.hidesSiblingsPropertyByParentName[head];
        // The controlling property itself is exempt from its own hiding rule.
        if (parentName != propertyNamePath)
        {
          // The named property must hold a bool or null; any other type makes this cast throw.
          var parentProp = (Boolean?)GetObjectByName(context, parentName);

          if (parentProp == null)
          {
            return false;
          }
          else if (!parentProp.Value)
          {
            return false;
          }
        }
      }

      #endregion

      return base.CanShowByNormalRules(context, propertyNamePath);
    }

    /// <summary>
    /// These are three separate dimension companions, one per dimension, each registered and merged
    /// under its own property name.
    /// </summary>
    private static readonly Companion_MeasurementDimension s_companion_InnerDiameter = new Companion_MeasurementDimension();

    private static readonly Companion_MeasurementDimension s_companion_OuterDiameter = new Companion_MeasurementDimension();

    private static readonly Companion_MeasurementDimension s_companion_Width = new Companion_MeasurementDimension();

    private static readonly Companion_MeasurementSampleCount s_companion_SampleCount = new Companion_MeasurementSampleCount();

    private static readonly Companion_MeasurementGapAllowance s_companion_GapAllowance = new Companion_MeasurementGapAllowance();

    /// <summary>
    /// When a parent companion is found and its child path is not the instance key, the parent
    /// supplies the name. It is evaluated in a new context built from the child owner and the same
    /// visibility provider. Otherwise the base display name is returned.
    /// </summary>
    public override string GetPropertyDisplayName(Context context, String propertyNamePath)
    {
      var parentInfo = FindParentCompanion(context, propertyNamePath);

      if (parentInfo != null && parentInfo._ChildPath != s_name_INSTANCE)
      {
        // The parent's companion must be a ParameterCompanionBase, or this cast throws.
        return ((ParameterCompanionBase)parentInfo._Companion).
          GetPropertyDisplayName(new Context(parentInfo._ChildOwner, context._VisibilityContextProvider), parentInfo._ChildPath);
      }

      return base.GetPropertyDisplayName(context, propertyNamePath);
    }

    #region ICopyable

    PARCOMPANION_Measurement ICopyable<PARCOMPANION_Measurement>.getCopy()
    {
      return new PARCOMPANION_Measurement(this);
    }

    /// <summary>
    /// The non-generic copy forwards to the generic one, so both return a copy made by the copy
    /// constructor.
    /// </summary>
    Object ICopyable.getCopy_()
    {
      return ((ICopyable<PARCOMPANION_Measurement>)this).getCopy();
    }

    #endregion
  }
}

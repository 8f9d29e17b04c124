/*
 * Tells a property editor how to show a ToleranceIntervalWithNominal2_WithRetroSpec: which
 * properties appear, under what names and descriptions, in what order, and with what styling. The
 * static constructor runs once. It registers this class for the described type, fills the static
 * maps, resolves a PropertyInfo for each named property and builds the reverse name lookup. At
 * display time the overrides decide per property path, using the owner object in the context. They
 * choose which tolerance group gets warning styling from the retro limits mode, hide tolerance
 * fields that are switched off or made redundant by symmetry, and relabel upper tolerances when
 * the interval is not independent. The only per-instance state is the symmetry-hiding flag and the
 * tolerance label, which the copy constructor carries over.
 */
using System;
using System.Diagnostics;
using System.Drawing.Design;
using System.Reflection;


using Selmerix.Localization;
using Strings = Selmerix.Localization.Str;


using Misc.Reflection;
using Misc.Copying;

using LimitsLib.Constraints;
using LimitsLib;
using ParameterLib;
using PSerialization.Attributes;
using PSerialization;
using ParameterLibrary;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib.Limits;

namespace ParameterLibrary {
  public class ToleranceIntervalWithNominal2_Companion 
  : ParameterCompanionBase
  , ICopyable<ToleranceIntervalWithNominal2_Companion>
  , ICopyable
  {

    ////////////////////////////////////////////////////////////////////////////
    #region Reference names/////////////////////////////////////////////////////

    const string s_name_INSTANCE = "";
    public const string s_name_AppsRange              = "_AppsRange";
    public const string s_name_AbsoluteRangeString    = "_AbsoluteRangeString";
    public const string s_name_Symmetry               = "_Symmetry";
    public const string s_name_Nominal                = "_Nominal";
    public const string s_name_LockInnerToOuterTolerance = "_LockInnerToOuterTolerance";
    public const string s_name_OuterTolerance            = "_OuterTolerance";
    /// <summary>
    /// Dotted names address a field of a nested tolerance object, so the outer and inner lower and
    /// upper tolerances can each get their own entries in the maps.
    /// </summary>
    public const string s_name_OuterToleranceLower    = "_OuterTolerance._LowerTol";
    public const string s_name_OuterToleranceUpper    = "_OuterTolerance._UpperTol";
    public const string s_name_InnerTolerance            = "_InnerTolerance";
    public const string s_name_InnerToleranceLower    = "_InnerTolerance._LowerTol";
    public const string s_name_InnerToleranceUpper    = "_InnerTolerance._UpperTol";
    public const string s_name_RetroLimitMode            = "_RetroLimitMode";
    public const string s_name_IsDefault                 = "IsDefault";
    #endregion

    ////////////////////////////////////////////////////////////////////////////
    #region Default names////////////////////////////////////////////////////////

    const string s_default_ToleranceName           = "Tolerance";    // this is a fallback when user removes _ToleranceName    

    #endregion
    ////////////////////////////////////////////////////////////////////////////
    #region Maps///////////////////////////////////////////////////////////////

    protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
    protected override CompanionBase.Maps _Maps { get { return s_maps; } }

    static readonly PropertyInfo s_propAppsRange;
    static readonly PropertyInfo s_propAbsoluteRangeString;
    static readonly PropertyInfo s_propSymmetry;
    static readonly PropertyInfo s_propNominal;
    static readonly PropertyInfo s_propLockInnerToOuterTolerance;
    static readonly PropertyInfo s_propOuterTolerance;
    static readonly PropertyInfo s_propOuterToleranceLower;
    static readonly PropertyInfo s_propOuterToleranceUpper;
    static readonly PropertyInfo s_propInnerTolerance;
    static readonly PropertyInfo s_propInnerToleranceLower;
    static readonly PropertyInfo s_propInnerToleranceUpper;
    static readonly PropertyInfo s_propRetroLimitMode;
    static readonly PropertyInfo s_propIsDefault;

    #endregion

    #region Instance variables

    /// <summary>
    /// When true, CanShowByNormalRules hides the Symmetry property and skips the rule that hides
    /// lower tolerances for symmetric intervals.
    /// </summary>
    bool m_hideSymmetry = false;     
    public bool _HideSymmetry {
      get {  return m_hideSymmetry;  }
      set {  m_hideSymmetry = value;  }
    }
    /// <summary>
    /// Starts as the fallback name, so a companion built without a copy source labels symmetric
    /// upper tolerances "Tolerance".
    /// </summary>
    private string m_toleranceName = s_default_ToleranceName;      

    [PSerializable]
    [PSerializedAs("SymmetricToleranceName")]
    string _ToleranceName {
      get {
        return m_toleranceName;
      }
      set {   
        m_toleranceName = value;
      }
    }

    #endregion


    ////////////////////////////////////////////////////////////////////////////
    #region Constructors////////////////////////////////////////////////////////

    /// <summary>
    /// Required so that this CompanionClass can instantiated when an instance
    /// of ToleranceIntervalWithNominal2_WithRetroSpec needs to be displayed.
    /// </summary>
    public ToleranceIntervalWithNominal2_Companion(PropertyItem prop , bool isRoot) : base(prop , isRoot) {}


    /// <summary>
    /// Copies the two instance fields only when the source is this class or derives from it. For
    /// any other CompanionBase they keep their defaults: false and "Tolerance".
    /// </summary>
    public ToleranceIntervalWithNominal2_Companion(CompanionBase src) : base(src) {
      ToleranceIntervalWithNominal2_Companion other = src as ToleranceIntervalWithNominal2_Companion;
      if (other != null) {
        m_hideSymmetry = other.m_hideSymmetry;
        m_toleranceName = other.m_toleranceName;
      }
    }
    public ToleranceIntervalWithNominal2_Companion() : base() { }
    #endregion

    #region Maps

    #region static constructor
    /// <summary>
    /// Runs once before the first use of the class. Registration happens first, then the maps are
    /// filled, then the properties are resolved, and the reverse name lookup comes last because it
    /// reads the finished reference-name map.
    /// </summary>
    static ToleranceIntervalWithNominal2_Companion() {

      // The same type is returned by DescribesType and is used below to resolve the PropertyInfo
      // fields.
      Type describesType = typeof(ToleranceIntervalWithNominal2_WithRetroSpec);
      //Support getting the class that handles the containing class.
      //When      CompanionBase.Provider.Instantiate(...) is called it builds the instance name and calls the
      //          instantiator by doing  Activator.CreateInstance(companionType,...)  this works for my common child controls 
      //          such as ToleranceIntervalWithNominal2_Companion because the Parameter class has a specified companion 
      //          (so the call to CompanionBase.Provider.Instantiate(...) succeeds) 
      //
      //          For controls that use a different parameter object as the DISPLAY object there is no 
      //          CompanionBase.Provider.Instantiate(...) information to call Activator.CreateInstance(...) so it fails.  
      //          On failure CompanionBase.Provider.Instantiate() uses Provider._GetCompanionForDescribedType_Dflt 
      //          to call CompanionBase._GetClassForDescribedType() to look up the class corresponding to a specific 
      //          type and create the failure instance.  However if it is never registered
      //          it fails.
      CompanionBase.Provider.RegisterDescribedType(describesType, typeof(ToleranceIntervalWithNominal2_Companion));

      #region Reference names

      // The empty property name gets the reference name INSTANCE.
      s_maps.referenceNameFromPropertyName.Add(""                      , "INSTANCE");
      // These human-readable reference names are the keys of the reverse lookup built at the end.
      // Two properties sharing one reference name could not both map back.
      s_maps.referenceNameFromPropertyName.Add(s_name_OuterTolerance            , "Outer Tolerance"         );
      s_maps.referenceNameFromPropertyName.Add(s_name_OuterToleranceLower    , "Lower Tolerance (Outer)"      );
      s_maps.referenceNameFromPropertyName.Add(s_name_OuterToleranceUpper    , "Upper Tolerance (Outer)"      );
      s_maps.referenceNameFromPropertyName.Add(s_name_InnerTolerance            , "Inner Tolerance"         );
      s_maps.referenceNameFromPropertyName.Add(s_name_InnerToleranceLower    , "Lower Tolerance (Inner)"      );
      s_maps.referenceNameFromPropertyName.Add(s_name_InnerToleranceUpper    , "Upper Tolerance (Inner)"      );
      s_maps.referenceNameFromPropertyName.Add(s_name_AppsRange                     , "Application Limits"    );
      s_maps.referenceNameFromPropertyName.Add(s_name_AbsoluteRangeString           , "Absolute Limits"       );
      s_maps.referenceNameFromPropertyName.Add(s_name_Symmetry                      , "Symmetry"              );
      s_maps.referenceNameFromPropertyName.Add(s_name_Nominal                       , "Nominal"               );
      s_maps.referenceNameFromPropertyName.Add(s_name_LockInnerToOuterTolerance     , "Lock Inner-To-Outer distance"   );
      s_maps.referenceNameFromPropertyName.Add(s_name_RetroLimitMode                , "Retro Limits Mode"    );
      s_maps.referenceNameFromPropertyName.Add(s_name_IsDefault                     , "Is RetroSpec Default"  );

      #endregion


      #region DefaultDisplayName
      // The lower-tolerance strings are the same for the outer and inner groups, and so are the
      // upper-tolerance strings. The outer group uses the reject-limit heading and the inner group
      // uses the warning-limits heading.
      s_maps.AddDefaultDisplayName("", Strings.Limits.Inspection);
      s_maps.AddDefaultDisplayName(s_name_AppsRange                     , Strings.Application_Limits.ApplicationTemplate      );
      s_maps.AddDefaultDisplayName(s_name_AbsoluteRangeString           , Strings.Absolute_Limits.ApplicationTemplate       );
      s_maps.AddDefaultDisplayName(s_name_Symmetry                      , Strings.Symmetry.Dflt                             );
      s_maps.AddDefaultDisplayName(s_name_Nominal                       , Strings.Nominal.ToleranceLimits                   );
      s_maps.AddDefaultDisplayName(s_name_LockInnerToOuterTolerance     , Strings.Lock_Tolerances.ToleranceLimits           );
      s_maps.AddDefaultDisplayName(s_name_OuterTolerance            , Strings.Reject.Limit                            );
      s_maps.AddDefaultDisplayName(s_name_OuterToleranceLower    , Strings.Lower_Tolerance.ToleranceLimits           );
      s_maps.AddDefaultDisplayName(s_name_OuterToleranceUpper    , Strings.Upper_Tolerance.ToleranceLimits           );
      s_maps.AddDefaultDisplayName(s_name_InnerTolerance            , Strings.Warning.Limits                          );
      s_maps.AddDefaultDisplayName(s_name_InnerToleranceLower    , Strings.Lower_Tolerance.ToleranceLimits           );
      s_maps.AddDefaultDisplayName(s_name_InnerToleranceUpper    , Strings.Upper_Tolerance.ToleranceLimits           );
      s_maps.AddDefaultDisplayName(s_name_RetroLimitMode                , Strings.Limits_Mode.ToleranceLimits               );
      s_maps.AddDefaultDisplayName(s_name_IsDefault                     , Strings.Is_RetroSpec_Default.Dflt                 );
      #endregion

      #region DefaultDescription


      s_maps.AddDefaultDescription(s_name_INSTANCE                , Strings.Nominal_and_Tolerance.ToleranceLimits);
      // Several properties get an empty default description; only the instance, symmetry, lock and
      // IsDefault entries get text.
      s_maps.AddDefaultDescription(s_name_AppsRange                     , ""
                                  );
      s_maps.AddDefaultDescription(s_name_AbsoluteRangeString                     , ""
                                  );

      s_maps.AddDefaultDescription(s_name_Symmetry                      , Strings.Select_whether_tolerances_are_symmetric_such_as_50_plus_minus_1_or_independent_such_as_50_plus_1_minus_3_.ToleranceLimits
                                  );
      s_maps.AddDefaultDescription(s_name_Nominal                       , ""
                                  );
      s_maps.AddDefaultDescription(s_name_LockInnerToOuterTolerance     , Strings.Keep_the_difference_between_inner_and_outer_tolerance_.ToleranceLimits
                                  );
      s_maps.AddDefaultDescription(s_name_OuterTolerance            , ""
                                  );
      s_maps.AddDefaultDescription(s_name_OuterToleranceLower    , ""
                                  );
      s_maps.AddDefaultDescription(s_name_OuterToleranceUpper    , ""
                                  );
      s_maps.AddDefaultDescription(s_name_InnerTolerance            , ""
                                  );
      s_maps.AddDefaultDescription(s_name_InnerToleranceLower    , ""
                                  );
      s_maps.AddDefaultDescription(s_name_InnerToleranceUpper    , ""
                                  );
      s_maps.AddDefaultDescription(s_name_RetroLimitMode                , ""
                                  );
      s_maps.AddDefaultDescription(s_name_IsDefault                     , Strings.Indicates_that_this_is_to_be_used_as_the_initial_RetroSpec_parameter_when_opening_the_editor_.Dflt
                                  );
      #endregion

      #region SortingKey
      // Keys count up from zero in the order listed: outer group 0 to 2, inner group 3 to 5,
      // Symmetry 6, Nominal 7, application limits 8, absolute limits 9, lock 10, retro mode 11,
      // IsDefault 12. Inserting a line shifts every key after it.
      int k =0;
      s_maps.sortingKeyFromName.Add(s_name_OuterTolerance            , k++);
      s_maps.sortingKeyFromName.Add(s_name_OuterToleranceLower    , k++);
      s_maps.sortingKeyFromName.Add(s_name_OuterToleranceUpper    , k++);
      s_maps.sortingKeyFromName.Add(s_name_InnerTolerance            , k++);
      s_maps.sortingKeyFromName.Add(s_name_InnerToleranceLower    , k++);
      s_maps.sortingKeyFromName.Add(s_name_InnerToleranceUpper    , k++);
      s_maps.sortingKeyFromName.Add(s_name_Symmetry                     , k++);
      s_maps.sortingKeyFromName.Add(s_name_Nominal                      , k++);
      s_maps.sortingKeyFromName.Add(s_name_AppsRange                    , k++);
      s_maps.sortingKeyFromName.Add(s_name_AbsoluteRangeString                    , k++);
      s_maps.sortingKeyFromName.Add(s_name_LockInnerToOuterTolerance    , k++);
      s_maps.sortingKeyFromName.Add(s_name_RetroLimitMode               , k++);
      s_maps.sortingKeyFromName.Add(s_name_IsDefault                    , k++);
      #endregion
      #region Default Visibility Rules
      // Only twelve names get a default rule here; RetroLimitMode and IsDefault get none.
      DisplayableParameter.ShowStates yeah = DisplayableParameter.ShowStates.ShowParameter;
      DisplayableParameter.ShowStates nah  = DisplayableParameter.ShowStates.HideParameter;

      s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE                  , yeah);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_AppsRange                 , nah);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_AbsoluteRangeString          , nah);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_Symmetry                  , yeah);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_Nominal                   , yeah);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_LockInnerToOuterTolerance , nah);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_OuterTolerance            , yeah);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_OuterToleranceLower       , yeah);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_OuterToleranceUpper       , yeah);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_InnerTolerance            , yeah);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_InnerToleranceLower       , yeah);
      s_maps.defaultVisibilityRuleFromName.Add(s_name_InnerToleranceUpper       , yeah);
          
      #endregion

      // The outer and inner tolerance containers and the absolute range string are also put in
      // neverShow, although two of them have a show rule above.
      s_maps.neverShow.Add(s_name_OuterTolerance);
      s_maps.neverShow.Add(s_name_InnerTolerance);
      s_maps.neverShow.Add(s_name_AbsoluteRangeString);

      // Application limits, IsDefault and the retro limits mode are flagged for edit mode only.
      s_maps.showOnlyInEditMode.Add(s_name_AppsRange);
      s_maps.showOnlyInEditMode.Add(s_name_IsDefault);
      s_maps.showOnlyInEditMode.Add(s_name_RetroLimitMode);

      // Registers ToleranceSymmetry as the enum whose defaults apply to the Symmetry property.
      s_maps.AddEnumDefaults(s_name_Symmetry, typeof(ToleranceSymmetry));

      // Pairs the described type with these maps so that each MakePropInfo call can fill its
      // static PropertyInfo field through the ref argument.
      CompanionBase.TypeAndMaps tam = new CompanionBase.TypeAndMaps(describesType , s_maps);
      CompanionBase.MakePropInfo( tam , s_name_AppsRange                , ref s_propAppsRange                 );
      CompanionBase.MakePropInfo( tam , s_name_AbsoluteRangeString         , ref s_propAbsoluteRangeString             );
      CompanionBase.MakePropInfo( tam , s_name_Symmetry                 , ref s_propSymmetry                  );
      CompanionBase.MakePropInfo( tam , s_name_Nominal                  , ref s_propNominal                   );
      CompanionBase.MakePropInfo( tam , s_name_LockInnerToOuterTolerance, ref s_propLockInnerToOuterTolerance );
      CompanionBase.MakePropInfo( tam , s_name_OuterTolerance           , ref s_propOuterTolerance            );
      CompanionBase.MakePropInfo( tam , s_name_OuterToleranceLower      , ref s_propOuterToleranceLower       );
      CompanionBase.MakePropInfo( tam , s_name_OuterToleranceUpper      , ref s_propOuterToleranceUpper       );
      CompanionBase.MakePropInfo( tam , s_name_InnerTolerance           , ref s_propInnerTolerance            );
      CompanionBase.MakePropInfo( tam , s_name_InnerToleranceLower      , ref s_propInnerToleranceLower       );
      CompanionBase.MakePropInfo( tam , s_name_InnerToleranceUpper      , ref s_propInnerToleranceUpper       );
      CompanionBase.MakePropInfo( tam , s_name_RetroLimitMode           , ref s_propRetroLimitMode            );
      CompanionBase.MakePropInfo( tam , s_name_IsDefault                , ref s_propIsDefault                 );

      // Debug.Assert checks run only in debug builds. Each compares a resolved PropertyInfo name
      // with the constant used to look it up.
      Debug.Assert(s_propAppsRange               .Name == s_name_AppsRange              , "name mismatch");
      Debug.Assert(s_propAbsoluteRangeString            .Name == s_name_AbsoluteRangeString            , "name mismatch");               
      Debug.Assert(s_propSymmetry                .Name == s_name_Symmetry               , "name mismatch");
      Debug.Assert(s_propNominal                 .Name == s_name_Nominal                , "name mismatch");
      Debug.Assert(s_propLockInnerToOuterTolerance     .Name == s_name_LockInnerToOuterTolerance   , "name mismatch");
      Debug.Assert(s_propOuterTolerance          .Name == s_name_OuterTolerance         , "name mismatch");
      Debug.Assert(s_propOuterToleranceLower     .Name == s_name_OuterToleranceLower    , "name mismatch");
      Debug.Assert(s_propOuterToleranceUpper     .Name == s_name_OuterToleranceUpper    , "name mismatch");
      Debug.Assert(s_propInnerTolerance          .Name == s_name_InnerTolerance         , "name mismatch");
      Debug.Assert(s_propInnerToleranceLower     .Name == s_name_InnerToleranceLower    , "name mismatch");
      Debug.Assert(s_propInnerToleranceUpper     .Name == s_name_InnerToleranceUpper    , "name mismatch");
      Debug.Assert(s_propRetroLimitMode         .Name == s_name_RetroLimitMode        , "name mismatch");
      Debug.Assert(s_propIsDefault              .Name == s_name_IsDefault             , "name mismatch");

      // Builds the reverse lookup only after every reference name above has been added.
      foreach (var kvp in s_maps.referenceNameFromPropertyName) {
        s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
      }
    }
    #endregion



    #endregion

    #region Overrides

    #region DescribesType

    /// <summary>
    /// Cached once and returned on every DescribesType call.
    /// </summary>
    static readonly Type s_describesType = typeof(ToleranceIntervalWithNominal2_WithRetroSpec);
    public override Type DescribesType { get { return s_describesType; } }

    #endregion 

    #region IsWarningStyleProperty
    /// <summary>
    /// Marks exactly one tolerance container as warning-styled. The flag is true when upper
    /// tolerances are hidden and the mode is Inclusive or BelowLimitGood, or when upper tolerances
    /// are shown and the mode is Exclusive or AboveLimitGood. A true flag selects the outer
    /// tolerance; otherwise the inner tolerance is selected. For example, with upper tolerances
    /// shown and mode Exclusive, "_OuterTolerance" returns true and "_InnerTolerance" returns
    /// false. Paths are compared exactly, so child paths such as "_OuterTolerance._LowerTol" and
    /// every other path return false.
    /// </summary>
    public override bool IsWarningProperty(CompanionBase.Context context, string propertyNamePath) {
      bool retVal = false;

      // A null mode value returns false for every path while the owner is still being initialized.
      object parmOwner = GetObjectByName(context, s_name_RetroLimitMode);
      if (parmOwner == null) {
        return false; //it's being initialized
      }
      // Unboxes the value, so the object found under the retro mode name must be a boxed
      // RetroLimitsMode.
      RetroLimitsMode limitsMode = (RetroLimitsMode)parmOwner;
      IToleranceIntervalWithNominal thisIValue = GetOwnerAsITol(context);
      bool isIValueTS = thisIValue._HideUpperTolerances;
      if (isIValueTS) {
        if (limitsMode == RetroLimitsMode.Inclusive) {
          retVal = true;
        }
        if (limitsMode == RetroLimitsMode.BelowLimitGood) {
          retVal = true;
        }
      } else {
        if (limitsMode == RetroLimitsMode.Exclusive) {
          retVal = true;
        }
        if (limitsMode == RetroLimitsMode.AboveLimitGood) {
          retVal = true;
        }
      }

      if (retVal) {  //tolerances are for reject
        if (s_name_OuterTolerance == propertyNamePath) {
          return true;
        } 
      } else {
        if (s_name_InnerTolerance == propertyNamePath) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Returns null when the context has no owner. A non-null owner that does not implement
    /// IToleranceIntervalWithNominal makes the cast throw InvalidCastException.
    /// </summary>
    IToleranceIntervalWithNominal GetOwnerAsITol(CompanionBase.Context context) {
      IToleranceIntervalWithNominal thisIValue = null;
      if (context._Owner != null) {
        thisIValue = (IToleranceIntervalWithNominal)context._Owner; // should always be an IToleranceIntervalWithNominal
      }
      return thisIValue;
    }
    #endregion IsWarningStyleProperty

    #region CanShow

    /// <summary>
    /// Rules are checked in order, and the first one that applies returns false. IsDefault is
    /// always rejected. Upper or lower tolerance fields are rejected when the owner hides that
    /// side. Symmetry is rejected when _HideSymmetry is set; otherwise both lower tolerances are
    /// rejected for a symmetric owner. Any path not rejected goes to the base rules. For example,
    /// with a symmetric owner and _HideSymmetry false, "_OuterTolerance._LowerTol" is hidden while
    /// "_OuterTolerance._UpperTol" falls through to the base.
    /// </summary>
    public override bool CanShowByNormalRules(CompanionBase.Context context, string propertyNamePath) {

      if (propertyNamePath == s_name_IsDefault) {
        return false;
      }

      IToleranceIntervalWithNominal itikTarget = GetOwnerAsITol(context);
      // Without an owner, only the IsDefault and symmetry-flag rules can hide anything here.
      if (itikTarget != null) {
        if (itikTarget._HideUpperTolerances) {            
          if ( propertyNamePath == s_name_OuterToleranceUpper) {
            return false;
          }
          if ( propertyNamePath == s_name_InnerToleranceUpper) {
            return false;
          }
        } 
        if (itikTarget._HideLowerTolerances) {            
          if ( propertyNamePath == s_name_OuterToleranceLower) {
            return false;
          }
          if ( propertyNamePath == s_name_InnerToleranceLower) {
            return false;
          }
        }
      }
      if (_HideSymmetry) {
        if (propertyNamePath == s_name_Symmetry) {
          return false;
        }
      } else {

        // Applies only when symmetry is not hidden, so setting _HideSymmetry leaves lower
        // tolerances visible even for a symmetric owner.
        if (propertyNamePath == s_name_InnerToleranceLower
              ||
            propertyNamePath == s_name_OuterToleranceLower
           
           ) {
          if (itikTarget != null) {
            if (itikTarget._Symmetry == ToleranceSymmetry.SymmetricTolerances) {  
              return false;
            }
          }
        }
      }

      return base.CanShowByNormalRules(context, propertyNamePath);
    }
    #endregion CanShow

    #region GetPropertyDisplayName

    /// <summary>
    /// Replaces the label of the inner and outer upper tolerances whenever the owner's symmetry is
    /// anything other than IndependentTolerances. Show-untemplated visibility gets the fixed
    /// fallback "Tolerance"; otherwise the stored _ToleranceName is used. Lower tolerances, other
    /// paths and owners that do not implement the interface all get the base display name. For
    /// example, a symmetric owner in templated visibility with the default name shows "Tolerance"
    /// instead of the upper-tolerance string from the maps.
    /// </summary>
    public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath) {
      if (context._Owner is IToleranceIntervalWithNominal) {
        IToleranceIntervalWithNominal tol = (IToleranceIntervalWithNominal)context._Owner;
        if (tol._Symmetry != ToleranceSymmetry.IndependentTolerances
            &&
            (
              propertyNamePath == s_name_InnerToleranceUpper
              ||
              propertyNamePath == s_name_OuterToleranceUpper
            )
           ) {
          if (ParameterLib.PG_ParamVisibility.IsShowUntemplated(base.GetSelectedVisibility(context))) {
            return s_default_ToleranceName;
          } else {
            return m_toleranceName;
          }
        } else {
          return base.GetPropertyDisplayName(context, propertyNamePath);
        }
      } else {
        return base.GetPropertyDisplayName(context, propertyNamePath);
      }
    }
    #endregion GetPropertyDisplayName

    /// <summary>
    /// Copies through the constructor that takes a CompanionBase, so the new companion keeps this
    /// one's symmetry flag and tolerance name.
    /// </summary>
    ToleranceIntervalWithNominal2_Companion ICopyable<ToleranceIntervalWithNominal2_Companion>.getCopy() {
      return new ToleranceIntervalWithNominal2_Companion(this);
    }
    /// <summary>
    /// Forwards to the typed copy so both interfaces produce the same kind of copy.
    /// </summary>
    object ICopyable.getCopy_() {
      return ((ICopyable<ToleranceIntervalWithNominal2_Companion>)this).getCopy();
    }

    #endregion Overrides
  }

}

/*
 * Describes how a limit-check parameter is displayed by inheriting all behaviour from
 * ToleranceIntervalWithNominal2_Companion and supplying its own static maps for the root entry.
 * The static constructor first adds a reference name, display name, description and show rule for
 * the empty property name. It then calls AddFromBase with the base companion's maps and finally
 * builds the reverse lookup from reference name to property name. The _Maps override points the
 * shared companion code at these maps rather than the base class's.
 */
using System.Drawing.Design;


using Misc.Reflection;
using Misc.Copying;

using LimitsLib.Constraints;
using LimitsLib;
using ParameterLib;
using PSerialization.Attributes;
using PSerialization;
using ParameterLibrary;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using Strings = Selmerix.Localization.Str;


namespace ParameterLibrary {
  public class PARCOMPANION_LimitCheckNominalWithTolerance 
  : ToleranceIntervalWithNominal2_Companion
  , ICopyable<PARCOMPANION_LimitCheckNominalWithTolerance>
  , ICopyable
  {
    const string s_name_INSTANCE = "";


    #region Default names////////////////////////////////////////////////////////

    #endregion
    ////////////////////////////////////////////////////////////////////////////
    #region Maps///////////////////////////////////////////////////////////////

    protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
    /// <summary>
    /// Returns this class's own static maps. The protected static s_maps here hides the base field
    /// of the same name, so the static constructor has to name the base one explicitly.
    /// </summary>
    protected override CompanionBase.Maps _Maps { get { return s_maps; } }

    #endregion



    ////////////////////////////////////////////////////////////////////////////
    #region Constructors////////////////////////////////////////////////////////

    /// <summary>
    /// Required so that this CompanionClass can instantiated when an instance
    /// of ToleranceIntervalWithNominal2_WithRetroSpec needs to be displayed.
    /// </summary>
    public PARCOMPANION_LimitCheckNominalWithTolerance(PropertyItem prop , bool isRoot) : base(prop , isRoot) {}

    public PARCOMPANION_LimitCheckNominalWithTolerance() : base() {}

    #region Copy Constructors
    /// <summary>
    /// The base copy constructor also copies the symmetry-hiding flag and the tolerance name,
    /// because the source is a ToleranceIntervalWithNominal2_Companion.
    /// </summary>
    public PARCOMPANION_LimitCheckNominalWithTolerance(PARCOMPANION_LimitCheckNominalWithTolerance src) : base(src) {}
    PARCOMPANION_LimitCheckNominalWithTolerance ICopyable<PARCOMPANION_LimitCheckNominalWithTolerance>.getCopy() {
      return new PARCOMPANION_LimitCheckNominalWithTolerance(this);
    }
    object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_LimitCheckNominalWithTolerance>)this).getCopy(); }
    #endregion
    #endregion
    #region MAPS

    #region static constructor
    #region Mappings
    /// <summary>
    /// Reading ToleranceIntervalWithNominal2_Companion.s_maps below runs the base static
    /// constructor first, so the base maps are already filled when AddFromBase reads them.
    /// </summary>
    static PARCOMPANION_LimitCheckNominalWithTolerance() {

      #region Reference names

      s_maps.referenceNameFromPropertyName.Add(""                            , "INSTANCE");

      #endregion


      #region DefaultDisplayName

      s_maps.AddDefaultDisplayName("", Strings.Value.Dflt               );

      #endregion Default display names


      #region DefaultDescription

      s_maps.AddDefaultDescription("", Strings.Limits.Inspection);

      #endregion


      #region Default Visibility Rules
      DisplayableParameter.ShowStates yeah = DisplayableParameter.ShowStates.ShowParameter;

      s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE                  , yeah);
      #endregion
      s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

      // Runs last so that the reverse lookup also covers whatever AddFromBase put into
      // referenceNameFromPropertyName.
      foreach (var kvp in s_maps.referenceNameFromPropertyName) {
        s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
      }
    }
    #endregion
    #endregion
    #endregion



  }
}

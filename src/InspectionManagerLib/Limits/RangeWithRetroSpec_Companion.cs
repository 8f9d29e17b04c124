/*
 * Describes the Range2.WithRetroSpec type to the parameter-description system. A static
 * constructor builds one shared Maps table of reference names, localized display names,
 * descriptions and visibility rules. It also registers this companion as the describer of that
 * type and resolves PropertyInfo handles for the application and absolute range properties. The
 * maps of a composed Companion_IRetroSpecProvider are merged in before the reverse name lookup is
 * built, so the retro-spec properties can be resolved by reference name as well.
 * CanShowByNormalRules then hides the merged IsDefault property for this type.
 */
using System;
using System.Reflection;
using System.Collections.Generic;


using Selmerix.Localization;

using Misc.Reflection;

using Misc.PropertyDescriptionCompanion;

namespace InspectionManagerLib.Limits {
  /*================[ RangeWithRetroSpec_Companion ]===================*/  

  public class RangeWithRetroSpec_Companion : ParameterLibrary.ParameterCompanionBase {
    /// <summary>
    /// Key for entries that describe the range object as a whole, which maps to the reference name
    /// INSTANCE.
    /// </summary>
    const string s_name_INSTANCE = "";

    const string s_name_AppsRange = "_AppsRange";
    const string s_name_AbsoluteRangeString = "_AbsoluteRangeString";





    /// <summary>
    /// Set through ref by MakePropInfo in the static constructor, so both handles exist once the
    /// class has been initialised.
    /// </summary>
    static PropertyInfo s_propAppsRange;
    static PropertyInfo s_propAbsoluteRangeString;

    /// <summary>
    /// One table shared by every instance; the base class reaches it through _Maps.
    /// </summary>
    protected static readonly Maps s_maps;

    protected override Maps _Maps { get { return s_maps; } }

    static readonly Type s_describesType = typeof ( Range2.WithRetroSpec );
    public override Type DescribesType { get { return s_describesType; } }


    public RangeWithRetroSpec_Companion ( Misc.Reflection.PropertyItem prop, bool isRoot ) : base ( prop, isRoot ) {
    }

    public RangeWithRetroSpec_Companion ( RangeWithRetroSpec_Companion src ) : base ( src) {
    }

    public RangeWithRetroSpec_Companion ( ) : base ( ) {
    }


    /// <summary>
    /// Built for s_describesType so that its property lookups target Range2.WithRetroSpec; only its
    /// maps are used here.
    /// </summary>
    static readonly ParameterLibrary.Companion_IRetroSpecProvider s_companion_IRetroSpecProvider;

    static RangeWithRetroSpec_Companion ( ) {

      s_maps = new Maps();

      // Must exist before AddFromBase below reads its _BaseMaps.
      s_companion_IRetroSpecProvider = new ParameterLibrary.Companion_IRetroSpecProvider ( s_describesType );


      // Lets the provider find this companion class when it is given the described type.
      Provider.RegisterDescribedType ( s_describesType, typeof( RangeWithRetroSpec_Companion ) );

      s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );
      s_maps.referenceNameFromPropertyName.Add( s_name_AppsRange, "Application Limits" );
      s_maps.referenceNameFromPropertyName.Add( s_name_AbsoluteRangeString, "Absolute Limits" );
      s_maps.AddDefaultDisplayName ( s_name_INSTANCE, Msg.F ( Str.Name_Needed.Dflt ) ); 
      s_maps.AddDefaultDisplayName ( s_name_AppsRange, Str.Application_Limits.ApplicationTemplate ); 
      s_maps.AddDefaultDisplayName ( s_name_AbsoluteRangeString, Str.Absolute_Limits.ApplicationTemplate ); 
      s_maps.AddDefaultDescription ( s_name_INSTANCE, Msg.F_Caps ( Str.Description_Needed.Dflt ) ); 
      s_maps.AddDefaultDescription ( s_name_AppsRange, Str.This_is_the_range_between_which_the_user_can_edit_values_.ApplicationTemplate ); 
      s_maps.AddDefaultDescription ( s_name_AbsoluteRangeString, Str.This_is_the_absolute_range_within_which_the_Application_Limits_must_fall_.ApplicationTemplate ); 
      s_maps.defaultVisibilityRuleFromName.Add ( s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter );

      // The application range is editable only in edit mode, while the absolute range stays hidden
      // in every mode.
      s_maps.showOnlyInEditMode.Add ( s_name_AppsRange ); 
      s_maps.neverShow.Add ( s_name_AbsoluteRangeString ); 

      { TypeAndMaps tam = new TypeAndMaps ( s_describesType, s_maps );
        MakePropInfo ( tam, s_name_AppsRange, ref s_propAppsRange ); 
        MakePropInfo ( tam, s_name_AbsoluteRangeString, ref s_propAbsoluteRangeString ); 
      }

      // Merged after this type's own entries and before the reverse lookup below, so the
      // retro-spec names also get reverse entries.
      s_maps.AddFromBase ( s_companion_IRetroSpecProvider._BaseMaps );

      // Runs last so that every entry added above, including the merged ones, is mapped back from
      // its reference name.
      foreach ( KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName )
        s_maps.propertyNameFromReferenceName.Add ( kvp.Value, kvp.Key );
    }

    /// <summary>
    /// IsDefault is hidden for this type whatever the base rules say; every other path defers to
    /// the base decision.
    /// </summary>
    public override bool CanShowByNormalRules ( Context context, string propertyNamePath ) {
      if ( propertyNamePath == ParameterLibrary.Companion_IRetroSpecProvider.s_name_IsDefault )
        return false;

      return base.CanShowByNormalRules ( context, propertyNamePath );
    }

  }//End class RangeWithRetroSpec_Companion
}//End namespace InspectionManagerLib.Limits

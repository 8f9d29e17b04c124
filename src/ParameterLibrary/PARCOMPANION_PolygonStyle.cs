/*
 * Describes the PolygonStyle enum to the parameter-description system. The static constructor
 * registers this companion as the describer of that type and fills a single shared Maps table
 * under the instance key. It records the display name, description, visibility rule,
 * refresh-on-edit flag and enum defaults. Copies are made through the copy constructor and share
 * that table.
 */
using System;
using System.Collections.Generic;

using Selmerix.Localization;

using Misc.PropertyDescriptionCompanion;

using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary {
  /*================[ PARCOMPANION_PolygonStyle ]===================
   * PAR_VideoUsePolygonStyle is enum type this companion provides
   * combo boxes
   * */  
  
  public class PARCOMPANION_PolygonStyle : ParameterCompanionBase, Misc.Copying.ICopyable <PARCOMPANION_PolygonStyle> {
    /// <summary>
    /// Key for entries that describe the style value as a whole.
    /// </summary>
    const string s_name_INSTANCE = "";

    protected static readonly Maps s_maps;

    protected override Maps _Maps { get { return s_maps; } }

    /// <summary>
    /// The type passed to Provider and reported by DescribesType.
    /// </summary>
    static readonly Type s_describesType = typeof ( PolygonStyle );
    public override Type DescribesType { get { return s_describesType; } }


    public PARCOMPANION_PolygonStyle ( Misc.Reflection.PropertyItem prop, bool isRoot ) : base ( prop, isRoot ) {
    }

    public PARCOMPANION_PolygonStyle ( PARCOMPANION_PolygonStyle src ) : base ( src) {
    }

    public PARCOMPANION_PolygonStyle ( ) : base ( ) {
    }

    /// <summary>
    /// Runs once before the class is first used; until then the provider has no companion
    /// registered for PolygonStyle.
    /// </summary>
    static PARCOMPANION_PolygonStyle ( ) {

      s_maps = new Maps();

      Provider.RegisterDescribedType ( s_describesType, typeof( PARCOMPANION_PolygonStyle ) );

      s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );

      s_maps.AddDefaultDisplayName ( s_name_INSTANCE, Str.Polygon_Style.Dflt ); 

      s_maps.AddDefaultDescription ( s_name_INSTANCE, Str.The_type_of_polygon_polygon_ribbon_or_loop_.Dflt ); 

      s_maps.defaultVisibilityRuleFromName.Add ( s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter );

      // Changing the style requires the visible parameters to be recomputed.
      s_maps.requiresVisibilityRefreshOnModified.Add( s_name_INSTANCE );

      // Enum-specific entries are derived from the PolygonStyle type for the instance key.
      s_maps.AddEnumDefaults ( s_name_INSTANCE, typeof ( PolygonStyle ) );
      
      //propertyNameFromReferenceName does not contain all mappings from referenceNameFromPropertyName so do not use it
      foreach ( KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName )
        s_maps.propertyNameFromReferenceName.Add ( kvp.Value, kvp.Key );

    }

    // ICopyable Interface //

    PARCOMPANION_PolygonStyle Misc.Copying.ICopyable<PARCOMPANION_PolygonStyle>.getCopy ( ) {
      // A new companion built from this one; the maps stay shared because they are static.
      return new PARCOMPANION_PolygonStyle ( this );
    }

    /// <summary>
    /// Routes the untyped copy request through the typed implementation.
    /// </summary>
    object Misc.Copying.ICopyable.getCopy_ ( ) {
      return ( this as Misc.Copying.ICopyable<PARCOMPANION_PolygonStyle> ).getCopy ( );
    }
    //End of Interface impl

  }//End of class PARCOMPANION_PolygonStyle
}//End of namespace

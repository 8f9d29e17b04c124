/*
 * Describes the RibbonStyle enum to the parameter-description system. A static constructor
 * registers this companion for RibbonStyle and fills one shared Maps table under the instance key.
 * The table holds a display name, a description, a visibility rule, a refresh-on-edit flag and
 * enum defaults. Instances add no state of their own, and copying goes through the copy
 * constructor.
 */
using System;
using System.Collections.Generic;

using Selmerix.Localization;

using Misc.PropertyDescriptionCompanion;

using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary {
  /*================[ PARCOMPANION_RibbonStyle ]===================
   * PAR_VideoUseRibbonStyle is enum type this companion provides
   * combo boxes
   * */  
  
  public class PARCOMPANION_RibbonStyle : ParameterCompanionBase, Misc.Copying.ICopyable <PARCOMPANION_RibbonStyle> {
    /// <summary>
    /// Key for entries that describe the ribbon style value itself.
    /// </summary>
    const string s_name_INSTANCE = "";

    protected static readonly Maps s_maps;

    protected override Maps _Maps { get { return s_maps; } }

    /// <summary>
    /// Registered with Provider in the static constructor and returned by DescribesType.
    /// </summary>
    static readonly Type s_describesType = typeof ( RibbonStyle );
    public override Type DescribesType { get { return s_describesType; } }


    public PARCOMPANION_RibbonStyle ( Misc.Reflection.PropertyItem prop, bool isRoot ) : base ( prop, isRoot ) {
    }

    public PARCOMPANION_RibbonStyle ( PARCOMPANION_RibbonStyle src ) : base ( src) {
    }

    public PARCOMPANION_RibbonStyle ( ) : base ( ) {
    }

    /// <summary>
    /// Executes once, when the class is first touched, which is when the registration for
    /// RibbonStyle takes effect.
    /// </summary>
    static PARCOMPANION_RibbonStyle ( ) {

      s_maps = new Maps();

      Provider.RegisterDescribedType ( s_describesType, typeof( PARCOMPANION_RibbonStyle ) );

      s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );

      s_maps.AddDefaultDisplayName ( s_name_INSTANCE, Str.Ribbon_Style.Dflt ); 

      s_maps.AddDefaultDescription ( s_name_INSTANCE, Str.The_type_of_ribbon_ribbon_or_loop_.Dflt ); 

      s_maps.defaultVisibilityRuleFromName.Add ( s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter );

      // An edit to the ribbon style forces the visibility of parameters to be refreshed.
      s_maps.requiresVisibilityRefreshOnModified.Add( s_name_INSTANCE );

      // Enum-derived entries for the instance key are taken from the RibbonStyle type.
      s_maps.AddEnumDefaults ( s_name_INSTANCE, typeof ( RibbonStyle ) );
      
      //propertyNameFromReferenceName does not contain all mappings from referenceNameFromPropertyName so do not use it
      foreach ( KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName )
        s_maps.propertyNameFromReferenceName.Add ( kvp.Value, kvp.Key );

    }

    // ICopyable Interface //

    PARCOMPANION_RibbonStyle Misc.Copying.ICopyable<PARCOMPANION_RibbonStyle>.getCopy ( ) {
      // The copy reuses the shared static maps; only base-class state is copied.
      return new PARCOMPANION_RibbonStyle ( this );
    }

    /// <summary>
    /// The untyped interface method delegates to the typed copy.
    /// </summary>
    object Misc.Copying.ICopyable.getCopy_ ( ) {
      return ( this as Misc.Copying.ICopyable<PARCOMPANION_RibbonStyle> ).getCopy ( );
    }
    //End of Interface impl

  }//End of class PARCOMPANION_RibbonStyle
}//End of namespace

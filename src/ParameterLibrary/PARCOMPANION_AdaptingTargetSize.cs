using System.Collections.Generic;

using Selmerix.Localization;

using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
  /*================[ PARCOMPANION_AdaptingTargetSize ]===================
   * PAR_VideoAdaptTargetRadius was not created using this companion,
   * so now this companion must be created for it
   * */  
  
  public class PARCOMPANION_AdaptingTargetSize : Companion_SimpleValue <bool>, Misc.Copying.ICopyable <PARCOMPANION_AdaptingTargetSize> {
    const string s_name_INSTANCE = "";

    protected static readonly Maps s_maps;

    protected override Maps _Maps { get { return s_maps; } }


    public PARCOMPANION_AdaptingTargetSize ( Misc.Reflection.PropertyItem prop, bool isRoot ) : base ( prop, isRoot ) {
    }

    public PARCOMPANION_AdaptingTargetSize ( PARCOMPANION_AdaptingTargetSize src ) : base ( src) {
    }

    public PARCOMPANION_AdaptingTargetSize ( ) : base ( ) {
    }

    static PARCOMPANION_AdaptingTargetSize ( ) {

      s_maps = new Maps();

      s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );

      s_maps.AddDefaultDisplayName ( s_name_INSTANCE, Str.Adapting_Target_Radius.Dflt ); 

      s_maps.AddDefaultDescription ( s_name_INSTANCE, Str.Use_an_adapting_target_radius_This_automatically_determines_the_best_radius_for_each_individual_image_.Dflt ); 

      s_maps.defaultVisibilityRuleFromName.Add ( s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter );

      s_maps.requiresVisibilityRefreshOnModified.Add( s_name_INSTANCE );

      //propertyNameFromReferenceName does not contain all mappings from referenceNameFromPropertyName so do not use it
      foreach ( KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName )
        s_maps.propertyNameFromReferenceName.Add ( kvp.Value, kvp.Key );

    }

    // ICopyable Interface //

    PARCOMPANION_AdaptingTargetSize Misc.Copying.ICopyable<PARCOMPANION_AdaptingTargetSize>.getCopy ( ) {
      return new PARCOMPANION_AdaptingTargetSize ( this );
    }

    object Misc.Copying.ICopyable.getCopy_ ( ) {
      return ( this as Misc.Copying.ICopyable<PARCOMPANION_AdaptingTargetSize> ).getCopy ( );
    }
    //End of Interface impl

  }//End of class PARCOMPANION_AdaptingTargetSize
}//End of namespace

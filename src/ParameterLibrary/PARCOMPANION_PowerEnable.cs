using System.Collections.Generic;

using Selmerix.Localization;

using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary {
  /*================[ PARCOMPANION_PowerEnable ]===================
   * PAR_VideoUseGammaCorrection was not created using this companion,
   * so now this companion must be created for it
   * */  
  
  public class PARCOMPANION_PowerEnable : Companion_SimpleValue <bool>, Misc.Copying.ICopyable <PARCOMPANION_PowerEnable> {
    /// <summary>
    /// The empty name is the key for the parameter itself, as opposed to one of its sub-properties;
    /// every map below is keyed by it.
    /// </summary>
    const string s_name_INSTANCE = "";

    /// <summary>
    /// Shared by all instances and filled once in the static constructor, so per-instance changes
    /// to these maps would affect every parameter of this type.
    /// </summary>
    protected static readonly Maps s_maps;

    protected override Maps _Maps { get { return s_maps; } }


    public PARCOMPANION_PowerEnable ( Misc.Reflection.PropertyItem prop, bool isRoot ) : base ( prop, isRoot ) {
    }

    public PARCOMPANION_PowerEnable ( PARCOMPANION_PowerEnable src ) : base ( src) {
    }

    public PARCOMPANION_PowerEnable ( ) : base ( ) {
    }

    static PARCOMPANION_PowerEnable ( ) {

      // Must be created before any Add below, because the static field is readonly and assigned
      // only here.
      s_maps = new Maps();

      // Each property name may be added only once; a second Add with the same key throws during
      // type initialization.
      s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );

      s_maps.AddDefaultDisplayName ( s_name_INSTANCE, Str.Use_Gamma_Correction.Dflt ); 

      s_maps.AddDefaultDescription ( s_name_INSTANCE, Str.When_enabled_each_pixel_value_is_taken_to_the_power_of_a_given_value_Gamma_modifying_the_contrast_.Dflt ); 

      s_maps.defaultVisibilityRuleFromName.Add ( s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter );

      // Marks this boolean as the switch that enables its parent property.
      s_maps.isEnableParentProperty.Add( s_name_INSTANCE );

      // Changing the value can change what else is shown, so the grid must re-evaluate visibility
      // after each edit.
      s_maps.requiresVisibilityRefreshOnModified.Add( s_name_INSTANCE );

      //propertyNameFromReferenceName does not contain all mappings from referenceNameFromPropertyName so do not use it
      foreach ( KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName )
        s_maps.propertyNameFromReferenceName.Add ( kvp.Value, kvp.Key );

    }

    // ICopyable Interface //

    PARCOMPANION_PowerEnable Misc.Copying.ICopyable<PARCOMPANION_PowerEnable>.getCopy ( ) {
      // The copy goes through the copy constructor, so any state the base keeps is carried by
      // base(src).
      return new PARCOMPANION_PowerEnable ( this );
    }

    object Misc.Copying.ICopyable.getCopy_ ( ) {
      // The untyped interface forwards to the typed copy so both paths yield the same object.
      return ( this as Misc.Copying.ICopyable<PARCOMPANION_PowerEnable> ).getCopy ( );
    }
    //End of Interface impl

  }//End of class PARCOMPANION_PowerEnable
}//End of namespace
